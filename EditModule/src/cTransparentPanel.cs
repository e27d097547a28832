/*
 * A Panel that paints no background of its own. In OnPaint it draws each child that implements
 * iPrintableControl and has BufferVisible set, by calling the child's PaintToBuffer on the panel's
 * Graphics after translating and clipping to that child. Position, scale, font, input and
 * transparency state live in a PrintableControl created in each constructor, and most members
 * forward to it. The public Raise* methods let other code push mouse events in.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Xml.Serialization;

namespace EditModule
{
	public class cTransparentPanel : Panel, iPrintableControl, ICloneable
	{
        private Color m_HighlightColor;
		
		protected PrintableControl m_PrintableControl;

	    public cTransparentPanel()
	    {
            this.m_PrintableControl = new PrintableControl(this);
            this.m_HighlightColor = Color.Black;
            this.Margin = new Padding(0);
	    }

        /// <summary>
        /// Unlike the parameterless constructor, this leaves m_HighlightColor at Color.Empty and
        /// Margin unchanged, and it takes transparency from the argument.
        /// </summary>
        public cTransparentPanel(bool transparent)
		{
            this.m_PrintableControl = new PrintableControl(this);
			this.m_PrintableControl.Transparent = transparent;
		}

        /// <summary>
        /// Overridden empty, so no background is filled before OnPaint draws.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
		{
			// Walks Controls from last to first. In WinForms index 0 is the front of the z-order,
			// so the front-most child is drawn last and ends up on top.
			for(int i = this.Controls.Count - 1;i >=0 ; i--)
				if(this.Controls[i] is iPrintableControl)
				{
					iPrintableControl child = ((iPrintableControl)this.Controls[i]);
					if(child.BufferVisible)
					{
						Control childControl = (Control)child;
						// Append places the child's offset after any existing transform, so the
						// child draws from its own (0,0). The clip set next uses those same
						// coordinates and confines drawing to the child's rectangle.
						e.Graphics.TranslateTransform(childControl.Location.X,childControl.Location.Y,MatrixOrder.Append);
						e.Graphics.SetClip( new Region(new Rectangle(new Point(0,0),childControl.Size)),CombineMode.Replace);
						child.PaintToBuffer(e.Graphics);
						e.Graphics.ResetTransform();
					}
				}
				// This runs once, after every child has been drawn, because the for statement's
				// body is only the if. It raises the Paint event.
				base.OnPaint (e);
		}

		private void PaintBorders(Graphics paintTarget)
		{
			if(this.BorderStyle == BorderStyle.FixedSingle)
            using (Pen p = new Pen(Color.Black,1))
				paintTarget.DrawRectangle(p,new Rectangle(0,0,this.Size.Width-1,this.Size.Height-1));
			// A 1-pixel DrawRectangle covers Width+1 pixels. For a 100-wide panel the black frame
			// therefore spans x 0 to 99, and the highlight at (1,1,97,…) spans x 1 to 98, just
			// inside it. The highlight is drawn for any BorderStyle.
			using (Pen p = new Pen(this.m_HighlightColor,1))
                paintTarget.DrawRectangle(p, new Rectangle(1, 1, this.Width - 3, this.Height - 3));
		}

		public virtual void PaintToBuffer(Graphics paintTarget)
		{
			this.PaintBorders(paintTarget);
		}

		public virtual void PaintBackgroundToBuffer(Graphics paintTarget)
		{
			return;
		}

		public void Print(Graphics printTarget)
		{
			return;
		}
	
		public Color HighlightColor
		{
			get
			{
				return m_HighlightColor;
			}
			set
			{
				m_HighlightColor = value;
			}
		}

		public void SetScaledLocation(float currentScale, Point scaledLocation)
		{
			m_PrintableControl.SetScaledLocation(currentScale,scaledLocation);
		}
		
		public virtual void  ScaleReset()
		{
			m_PrintableControl.ScaleReset();
		}

		
		public void SetScaledWidth(float currentScale,	int width)
		{
			m_PrintableControl.SetScaledWidth(currentScale,width);
		}

		public void SetScaledHeight(float currentScale,int height)
		{
			m_PrintableControl.SetScaledHeight(currentScale,height);
		}

		public void ScaleLocation(float currentScale)
		{
			m_PrintableControl.ScaleLocation(currentScale);
		}

		public Rectangle ActualPosition
		{
			get
			{
				return m_PrintableControl.ActualPosition;
			}
			set
			{
				m_PrintableControl.ActualPosition = value;
			}
		}

		public Font PrintFont
		{
			get
			{
				return m_PrintableControl.PrintFont;
			}
			set
			{
				m_PrintableControl.PrintFont = value;
			}
		}

        public void ScaleFont(float currentScale)
        {
            return;
        }

		/// <summary>
		/// Control.Scale resizes and moves this panel and its child controls by the factor.
		/// </summary>
		public virtual void ScaleControl(float currentScale)
		{
			this.Scale(currentScale);
		}

		public bool InputMode
		{
			get
			{
				return m_PrintableControl.InputMode;
			}
			set
			{
				m_PrintableControl.InputMode = value;
				this.Enabled = true;
			}
		}

		public virtual bool Transparent
		{
			get
			{
				return m_PrintableControl.Transparent;
			}
			set
			{
				m_PrintableControl.Transparent = value;
			}
		}

        public bool DisplayTransparent
        {
            get { return true; }
        }

		public bool CanResizeWidth
		{
			get
			{
				return true;
			}
		}
		
		public bool CanResizeHeight
		{
			get
			{
				return true;
			}
		}

		public bool Negative
		{
			get
			{
				return m_PrintableControl.Negative;
			}
			set
			{
				m_PrintableControl.Negative = value;
			}
		}

		/// <summary>
		/// Builds a fresh panel, hands it to the helper's CloneParentControl, then copies Bounds
		/// and Visible. HighlightColor is not copied, so the clone keeps Black.
		/// </summary>
		public object Clone()
		{
			cTransparentPanel item = new cTransparentPanel();
			m_PrintableControl.CloneParentControl(item);
			item.Bounds = Bounds;
			item.Visible = Visible;
			return item;
		}

		/// <summary>
		/// The argument must be a MouseEventArgs; any other EventArgs makes the cast throw
		/// InvalidCastException.
		/// </summary>
		public virtual void RaiseOnClick(EventArgs e)
		{
			OnMouseClick((MouseEventArgs)e);
		}

		public virtual void RaiseOnMouseDown(MouseEventArgs e)
		{
			OnMouseDown(e);
		}

		public virtual void RaiseOnMouseUp(MouseEventArgs e)
		{
			OnMouseUp(e);
            // After normal mouse-up handling, a right-button release opens ContextMenuStrip at the
            // pointer, relative to this panel.
            if (e.Button == MouseButtons.Right)
            {
                if (this.ContextMenuStrip != null)
                {
                    // On Mono the strip must be a ContextMenuStripEx, or the as cast yields null
                    // and the call throws. The strip is given this panel before Show.
                    if(oblavia.MonoSupport.IsRunningOnMono)
                    {
                        (this.ContextMenuStrip as ContextMenuStripEx).SetSourceControl(this);
                    }
                    ContextMenuStrip.Show(this, e.Location);
                }
            }
		}
		public virtual void RaiseOnMouseEnter(EventArgs e)
		{
			// The flag is set before the event is raised, so handlers already see the new state.
			IsEntered = true;
			OnMouseEnter(e);
		}
		public virtual void RaiseOnMouseLeave(EventArgs e)
		{
            IsEntered = false;
			OnMouseLeave(e);
		}
		public virtual void RaiseOnMouseMove(MouseEventArgs e)
		{
			OnMouseMove(e);
		}

		public iPrintableControl InputFocus
		{
			get
			{
				return m_PrintableControl.InputFocus;
			}
			set
			{
				m_PrintableControl.InputFocus = value;
			}
		}
		public bool IsEntered
		{
			get
			{
				return m_PrintableControl.IsEntered;
			}
			set
			{
				m_PrintableControl.IsEntered = value;
			}
		}
		public bool BufferVisible
		{
			get
			{
				return m_PrintableControl.BufferVisible ;
			}
			set
			{
				m_PrintableControl.BufferVisible = value;
			}
		}
	}
}
