/*
 * Stores a single game-side callback object through SetInterface, which is an instance method and
 * needs some existing object to call it on. The virtual members have empty bodies, so they only do
 * something when a subclass overrides them.
 */
using UnityEngine;
using System;

public class GameInterface {

    public static GameInterface gameInterface;
    public static int fr = -1;
    public static Action rewardAction;
    public static Action payAction;

    public void SetInterface(GameInterface instance)
    {
        gameInterface = instance;
    }
    public virtual void Reward(string rewardItem)
    {
       
    }
    public virtual void Pay(string pId)
    {
 
    }
    public virtual void Payed(string pId)
    {
    }
    public virtual void Owed(string owedItem)
    {
    }
}
