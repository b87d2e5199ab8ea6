// Stand-in for PinkieControls.ButtonXP, a third-party XP-style button that no package registry serves.
// A plain Button with the members the add-in sets; the colour scheme is kept but not drawn.
namespace PinkieControls
{
	public class ButtonXP : System.Windows.Forms.Button
	{
		public enum Schemes { Blue, OliveGreen, Silver }

		public bool DefaultScheme { get; set; }

		public string Hint { get; set; }

		public Schemes Scheme { get; set; }
	}
}
