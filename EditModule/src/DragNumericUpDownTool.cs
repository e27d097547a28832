/*
 * Drag tool whose mock is a disabled NumericUpDown, added as a child when a drag begins. While
 * dragging, each MockFont change makes the tool adopt the control's font-driven height, and the
 * control is stretched to the tool's width.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EditModule
{
	public class DragNumericUpDownTool : DragTool
	{
		#region Variables

		private NumericUpDown m_NumericUpDown;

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
					m_NumericUpDown.Font = MockFont;
					// The tool's height follows the control, but the control's width follows the
					// tool; the order of these two lines matters.
					Height = m_NumericUpDown.Height;
					m_NumericUpDown.Width = Width;
				}
			}
		}

		public override string ToolTipText
		{
			get
			{
				return Localizable.NumericUpDownToolTipText;
			}
		}

		#endregion

		#region Class constructor

		public DragNumericUpDownTool(DragToolType type)
			: base(type)
		{
			ImageOff = EditModule.Properties.Resources.sm_numeric_selection_off;
			ImageOn = EditModule.Properties.Resources.sm_numeric_selection_on;
			Icon = ImageOff;
			IsDesignTool = false;
			ToolName = Localizable.NumericUpDownToolName;

			m_NumericUpDown = new NumericUpDown();
			m_NumericUpDown.Enabled = false;
		}

		#endregion

		#region Methods

		protected override void OnBeginDrag(MouseEventArgs e)
		{
			Controls.Add(m_NumericUpDown);

			base.OnBeginDrag(e);
		}

		#endregion
	}
}
