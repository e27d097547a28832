/*
 * Drag tool whose mock is a disabled ComboBox, added as a child when a drag begins. While
 * dragging, each MockFont change sets the combo box to its preferred height for that font. The
 * tool adopts that height, and the combo box is stretched to the tool's width.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EditModule
{
	public class DragSelectionBoxTool : DragTool
	{
		#region Variables

		private ComboBox m_ComboBox;

		#endregion

		#region Properties

		public override Font MockFont
		{
			get
			{
				return base.MockFont;
			}
			set
			{
				base.MockFont = value;

				if (IsDragging == true)
				{
					m_ComboBox.Font = value;
					// The combo box's height is set from PreferredHeight for the new font before
					// the tool copies it, so the tool matches the box's font-driven height.
					m_ComboBox.Height = m_ComboBox.PreferredHeight;
					Height = m_ComboBox.Height;
					m_ComboBox.Width = Width;
				}
			}
		}

		public override string ToolTipText
		{
			get
			{
				return Localizable.SelectionBoxToolTipText;
			}
		}

		#endregion

		#region Class constructor

		public DragSelectionBoxTool(DragToolType type)
			: base(type)
		{
			ImageOff = EditModule.Properties.Resources.sm_selection_box_off;
			ImageOn = EditModule.Properties.Resources.sm_selection_box_on;
			Icon = ImageOff;
			IsDesignTool = false;
			ToolName = Localizable.SelectionBoxToolName;

			m_ComboBox = new ComboBox();
			m_ComboBox.Enabled = false;
		}

		#endregion

		#region Methods

		protected override void OnBeginDrag(MouseEventArgs e)
		{
			Controls.Add(m_ComboBox);

			base.OnBeginDrag(e);
		}

		#endregion
	}
}
