/*
 * Drag tool whose mock is a plain black square, sized 100 by 100 when a drag begins.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EditModule
{
	public class DragImageTool : DragTool
	{
		#region Properties

		public override string ToolTipText
		{
			get
			{
				return Localizable.ImageToolTipText;
			}
		}

		#endregion

		#region Class constructor

		public DragImageTool(DragToolType type)
			: base(type)
		{
			#region Inherited values

			ImageOff = EditModule.Properties.Resources.sm_image_off;
			ImageOn = EditModule.Properties.Resources.sm_image_on;
			Icon = ImageOff;
			IsDesignTool = true;
			ToolName = Localizable.ImageToolName;

			#endregion
		}

		#endregion

		#region Methods

		protected override void DrawMock(Graphics g)
		{
			base.DrawMock(g);
			g.Clear(Color.Black);
		}

		protected override void OnBeginDrag(MouseEventArgs e)
		{
			// Set before the base call so BeginDrag handlers and the cursor centering in the base
			// mouse-down handler use this size.
			Size = new Size(100, 100);
			base.OnBeginDrag(e);
		}

		#endregion
	}
}
