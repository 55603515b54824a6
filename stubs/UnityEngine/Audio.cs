// Stand-in for Unity's audio and legacy animation (Unity engine): nothing is heard or drawn; AudioSource
// and Animation only keep time (isPlaying for the clip's length of game time unless looping).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum AudioRolloffMode { Linear=1 }

	public sealed class AudioClip : Object
	{
		public float length { get; private set; }
		/// <summary>A silent clip of lengthSamples/frequency seconds.</summary>
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			// Here channels and stream are ignored and no sample data is kept. Unity's clip holds
			// lengthSamples samples per channel.
			return new AudioClip { name=name, length=frequency>0 ? (float)lengthSamples/frequency : 0 };
		}
	}

	public sealed class AudioSource : Behaviour
	{
		bool playing;
		double startTime;
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool playOnAwake { get; set; } = true;
		public float volume { get; set; } = 1;
		public float minDistance { get; set; } = 1;
		public float maxDistance { get; set; } = 500;
		public AudioRolloffMode rolloffMode { get; set; }

		public bool isPlaying
		{
			get
			{
				if (!playing || clip==null || !isActiveAndEnabled) return false;
				return loop || Host.clock-startTime<clip.length-1e-6;
			}
		}
		public void Play()
		{
			if (!isActiveAndEnabled) { Debug.LogWarning("Can not play a disabled audio source"); return; }
			playing=true;
			startTime=Host.clock;
		}
		public void Stop() { playing=false; }
		internal override void OnAwake() { if (playOnAwake && clip!=null && enabled) Play(); }
		internal override void Cloned(Component original) { playing=false; }
	}

	public enum WrapMode { PingPong=4 }

	public sealed class AnimationClip : Object
	{
		public float length { get; internal set; }
		/// <summary>Host helper: a clip of that length in seconds.</summary>
		public static AnimationClip Make(string name, float length) { return new AnimationClip { name=name, length=length }; }
	}

	public sealed class AnimationState
	{
		public AnimationClip clip { get; internal set; }
		internal string name;
		public float speed { get; set; } = 1;
		public WrapMode wrapMode { get; set; }
		internal double start;
	}

	public sealed class Animation : Behaviour
	{
		Dictionary<string,AnimationState> states=new Dictionary<string,AnimationState>();
		AnimationState current;

		public void AddClip(AnimationClip clip, string newName)
		{
			states[newName]=new AnimationState { clip=clip, name=newName };
		}
		public AnimationState this[string name] { get { states.TryGetValue(name,out AnimationState s); return s; } }

		public bool Play(string animation)
		{
			AnimationState s=this[animation];
			if (s==null)
			{
				Debug.LogWarning("The animation state "+animation+" could not be played because it couldn't be found!");
				return false;
			}
			if (!isActiveAndEnabled) return false;
			current=s;
			s.start=Host.clock;
			return true;
		}
		/// <summary>
		/// There is no blending here: CrossFade just calls Play. Unity fades the clip in over 0.3
		/// seconds by default.
		/// </summary>
		public void CrossFade(string animation) { Play(animation); }
		public void Stop() { current=null; }

		public bool isPlaying { get { return current!=null && IsPlaying(current.name); } }
		public bool IsPlaying(string name)
		{
			AnimationState s=this[name];
			if (s==null || s!=current || !isActiveAndEnabled) return false;
			WrapMode m=s.wrapMode;
			if (m==WrapMode.PingPong || s.speed==0) return true;
			return Host.clock-s.start<s.clip.length/Math.Abs(s.speed)-1e-6;
		}

		internal override void Cloned(Component original)
		{
			var o=(Animation)original;
			states=o.states.ToDictionary(kv => kv.Key,kv => new AnimationState { clip=kv.Value.clip, name=kv.Key, speed=kv.Value.speed, wrapMode=kv.Value.wrapMode });
			current=null;
		}
	}
}
