using System;
using System.Drawing;
using System.Windows.Forms;

namespace EditModule
{
	/// <summary>
	/// This defines a drag tool that could be copied into the designer by pressing down the
	/// left mouse button and dragging the mouse to a valid position.
	/// </summary>
	public abstract class DragTool : UserControl, ICloneable
	{
		#region Drag tool types

		/// <summary>
		/// This used to distinct multiple drag tools in a polymorphic container.
		/// </summary>
		public enum DragToolType
		{
			#region Designer elements

			/// <summary>
			/// This is designer element.
			/// </summary>
			Polygon,

			/// <summary>
			/// This is designer element.
			/// </summary>
			Shape,

			/// <summary>
			/// This is designer element.
			/// </summary>
			DatePicker,

			/// <summary>
			/// This is designer element.
			/// </summary>
			Image,

			/// <summary>
			/// This is designer element.
			/// </summary>
			Barcode,

			#endregion

			#region Control elements

			/// <summary>
			/// This is control element.
			/// </summary>
			TextBox,

			/// <summary>
			/// This is control element.
			/// </summary>
			NumericUpDown,

			/// <summary>
			/// This is control element.
			/// </summary>
			SelectionBox,

			/// <summary>
			/// This is control element.
			/// </summary>
			TextLabel

			#endregion
		}

		#endregion

		#region Variables

		/// <summary>
		/// This holds the value of the ToolName property.
		/// </summary>
		private string m_ToolName;

		/// <summary>
		/// The current scale.
		/// </summary>
		private float m_CurrentScale;

		/// <summary>
		/// The mock font for this control.
		/// </summary>
		private Font m_MockFont;

		/// <summary>
		/// This tool tip will be attached to the control when added to the tool box.
		/// </summary>
		private ToolTip m_ToolTip;

		#endregion

		#region Properties

		/// <summary>
		/// This determines the tool's type in the polymorphic container.
		/// </summary>
		public DragToolType Type
		{
			get;
			private set;
		}

		/// <summary>
		/// This property returns true if the drag tool is a design element. If it is not the designer
		/// adds a control to the parent container.
		/// </summary>
		public bool IsDesignTool
		{
			get;
			protected set;
		}

		/// <summary>
		/// This property returns true if the drag tool is draging and acts as a representative control (mock).
		/// </summary>
		public bool IsDragging
		{
			get;
			private set;
		}

		/// <summary>
		/// This icon is visualized in drag tool's container.
		/// </summary>
		protected Image Icon
		{
			get;
			set;
		}

		/// <summary>
		/// This icon is visualized in drag tool's container on mouse enter.
		/// </summary>
		public Image ImageOn
		{
			get;
			set;
		}

		/// <summary>
		/// This icon is visualized in drag tool's container on normal state.
		/// Normally this icon only has to be an half transparent version of ImageOn.
		/// </summary>
		public Image ImageOff
		{
			get;
			set;
		}

		/// <summary>
		/// This holds the control's name.
		/// </summary>
		public string ToolName
		{
			get
			{
				return m_ToolName;
			}
			internal set
			{
				m_ToolName = value;
			}
		}

		/// <summary>
		/// This property holds the mock font.
		/// </summary>
		public virtual Font MockFont
		{
			get
			{
				return m_MockFont;
			}
			set
			{
				m_MockFont = value;
			}
		}

		/// <summary>
		/// This property holds the current scale.
		/// </summary>
		public virtual float CurrentScale
		{
			get
			{
				return m_CurrentScale;
			}
			set
			{
				// Only a changed value rescales the control and the mock font. MockFont must
				// already be set here, because its family, size, style and unit are read to build
				// the scaled font.
				if (m_CurrentScale != value)
				{
					float factor = m_CurrentScale == 0 ? value : value / m_CurrentScale;
					m_CurrentScale = value;
					ScaleControl(new SizeF(factor, factor), BoundsSpecified.Size);
					MockFont = new Font(MockFont.FontFamily, MockFont.Size * factor,
						MockFont.Style, MockFont.Unit);
				}
			}
		}

		/// <summary>
		/// This property holds the tool tip control.
		/// </summary>
		public ToolTip ToolTip
		{
			get
			{
				return m_ToolTip;
			}
			set
			{
				m_ToolTip = value;
				if (m_ToolTip != null)
				{
					// The text is registered once, when the tool tip is assigned. A later change
					// to ToolTipText is not picked up until the tool tip is assigned again.
					m_ToolTip.SetToolTip(this, ToolTipText);
				}
			}
		}

		/// <summary>
		/// This tooltip text will be displayed if the mouse is between MouseEnter and MouseLeave.
		/// </summary>
		public abstract string ToolTipText 
		{
			get; 
		}

		#endregion

		#region Drag events

		/// <summary>
		/// This event is raised if the drag is beginning.
		/// </summary>
		public event MouseEventHandler BeginDrag;

		/// <summary>
		/// This event is raised if the drag is end.
		/// </summary>
		public event MouseEventHandler EndDrag;

		/// <summary>
		/// This raises the begin drag event.
		/// </summary>
		protected virtual void OnBeginDrag(MouseEventArgs e)
		{
			if (BeginDrag != null)
			{
				BeginDrag(this, e);
			}
		}

		/// <summary>
		/// This event raises the end drag event.
		/// </summary>
		protected virtual void OnEndDrag(MouseEventArgs e)
		{
			if (EndDrag != null)
			{
				EndDrag(this, e);
			}
		}

		#endregion

		#region Class constructor

		/// <summary>
		/// The create control method.
		/// </summary>
		public static DragTool CreateDragTool(DragToolType type)
		{
			// Clone relies on this factory, so each new DragToolType member needs a case here. A
			// value without a case returns null.
			switch (type)
			{
				case DragToolType.Barcode:
					return new DragBarcodeTool(type);

				case DragToolType.DatePicker:
					return new DragDatePickerTool(type);

				case DragToolType.Image:
					return new DragImageTool(type);

				case DragToolType.NumericUpDown:
					return new DragNumericUpDownTool(type);

				case DragToolType.Polygon:
					return new DragPolygonTool(type);

				case DragToolType.SelectionBox:
					return new DragSelectionBoxTool(type);

				case DragToolType.Shape:
					return new DragShapeTool(type);

				case DragToolType.TextBox:
					return new DragTextBoxTool(type);

				case DragToolType.TextLabel:
					return new DragTextLabelTool(type);
			}

			return null;
		}

		/// <summary>
		/// This is the (protected) Constructor that's called by every inherited class.
		/// </summary>
		/// <param name="type">Only inherited classes can be instanciated.</param>
		protected DragTool(DragToolType type)
		{
			// The default toolbox row is 125 by 16 pixels, which fits the 16 pixel icon drawn in
			// OnPaint.
			DoubleBuffered = true;
			Type = type;
			BackColor = System.Drawing.SystemColors.Window;
			Width = 125;
			Height = 16;
			TabStop = false;
		}

		#endregion

		#region Methods

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			// While dragging, this control is the preview, so neither the icon nor the name is
			// drawn.
			if (IsDragging == true)
			{
				DrawMock(e.Graphics);
				return;
			}

			// Icon must be set before the first paint. Every subclass sets it to ImageOff in its
			// constructor. The name starts 2 pixels after the 16 pixel icon, at x = 18.
			e.Graphics.DrawImage(Icon, new Rectangle(0, 0, 16, 16));
			e.Graphics.DrawString(m_ToolName, this.Font, Brushes.Black, new Point(16 + 2, 0));
		}

		/// <summary>
		/// This method calls every time the mock should be drawn.
		/// </summary>
		/// <param name="g">
		/// Specially for the mock a graphics object should be created and that is passed
		/// to this parameter.
		/// </param>
		protected virtual void DrawMock(Graphics g)
		{
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);

			Icon = ImageOn;
			Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);

			Icon = ImageOff;
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			// Control.MouseButtons reads the current button state, so a drag starts only when the
			// left button alone is pressed.
			if (Control.MouseButtons == MouseButtons.Left)
			{
				// This instance becomes the dragged preview, and a clone takes its place in the
				// toolbox. IsDragging must be true before OnBeginDrag, so that MockFont setters
				// called from there size the preview's child controls.
				IsDragging = true;

				DragTool copy = (DragTool)this.Clone();
				Parent.Controls.Add(copy);
				// The clone goes directly after this control in the parent's child order, so the
				// toolbox keeps the same sequence.
				Parent.Controls.SetChildIndex(copy, Parent.Controls.IndexOf(this) + 1);

				// Subclasses resize in OnBeginDrag, so the centering below uses the drag size
				// rather than the toolbox row size.
				OnBeginDrag(e);

				Point location = Cursor.Position;
				// This centres the preview on the cursor. For example, a 100 by 100 preview is
				// shifted 50 pixels left and 50 pixels up.
				location.Offset(-(this.Width / 2), -(this.Height / 2));

				Location = Parent.PointToClient(location);
				// This draws the preview above all sibling controls.
				BringToFront();

				Invalidate();
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			if (IsDragging == true)
			{
				// e.Location is relative to this control, so adding it to Location gives the
				// cursor in parent coordinates. For example, Location (10,10) with the mouse at
				// (60,55) in a 100 by 100 preview gives (20,15).
				Point location = Location;
				location.Offset(e.Location);
				location.Offset(-(this.Width / 2), -(this.Height / 2));

				Location = location;
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);

			if (IsDragging == true)
			{
				// Releasing the left button hands the preview over through EndDrag. Any other
				// button removes and disposes it. The clone stays in the toolbox either way.
				if (e.Button == MouseButtons.Left)
				{
					OnEndDrag(e);
				}
				else
				{
					// After Dispose, nothing in this method may touch the instance again.
					Parent.Controls.Remove(this);
					this.Dispose();
				}
			}
		}

		public virtual object Clone()
		{
			// Only bounds, font, drag handlers and tool tip are copied. The clone is not dragging,
			// and its scale is not copied. It shares the same event subscribers.
			DragTool tool = CreateDragTool(Type);
			tool.Bounds = this.Bounds;
			tool.MockFont = MockFont;
			tool.BeginDrag = BeginDrag;
			tool.EndDrag = EndDrag;
			tool.ToolTip = ToolTip;

			return tool;
		}

		#endregion
	}
}
