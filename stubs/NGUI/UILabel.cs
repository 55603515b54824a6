// Stand-in for NGUI's UILabel (Tasharen NGUI): a widget that holds a text. Nothing is drawn; the
// example reads `text` to show the screen.
public class UILabel : UIWidget
{
	public string text = "";
}
