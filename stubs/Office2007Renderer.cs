// Stand-in for NewRenderer.Office2007Renderer, a third-party tool-strip renderer that no package registry serves.
// It draws with the professional renderer of Windows Forms.
namespace NewRenderer
{
	public class Office2007Renderer : System.Windows.Forms.ToolStripProfessionalRenderer
	{
	}
}
