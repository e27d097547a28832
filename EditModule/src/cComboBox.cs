using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using System.Globalization;
using System.Reflection;

using oblavia;

namespace EditModule
{
	/// <summary>
	/// Summary description for cComboBox.
	/// </summary>
	[Serializable]
	public class cComboBox :  Panel, ISerializable, System.ICloneable, iPrintableControl, iIncrementable, IXmlSerializable
	{
		private PrintableControl m_PrintableControl;
		protected ComboBox m_ComboBox;
		protected bool m_AutoIncrement = true;
		protected int m_HeldSelectedIndex = -1;

		/// <summary>
		/// Looked up once by the static constructor and only set on Mono; it is used in
		/// PaintToBuffer.
		/// </summary>
		private static MethodInfo m_MonoGetAllControls;

		#region iPrintableControl Members
		/// <summary>
		/// This indicates if the user wants the offscreen buffer visible
		/// to the user.  Used for debugging purposes only
		/// </summary>
		public bool BufferVisible			
		{
			get 
			{				
				return m_PrintableControl.BufferVisible;
			}
			set 
			{
				m_PrintableControl.BufferVisible = value;
			}

		}
		/// <summary>
		/// If this is an input control this can be used to set which control
		/// will have the focus when the user enters input mode
		/// </summary>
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
		/// <summary>
		/// This property indicates if we are currently entered in this control.
		/// It is used for painting logic
		/// </summary>
		public bool IsEntered			
		{
			get 
			{				
				return m_PrintableControl.IsEntered ;
			}
			set 
			{
				m_PrintableControl.IsEntered = value;
			}

		}
		#endregion
		static cComboBox ()
		{
			if (MonoSupport.IsRunningOnMono) {
				// store this to allow subsequent calls without slow calls to GetType(), GetMethod() on each subsequent call
				m_MonoGetAllControls = typeof (Control.ControlCollection).GetMethod ("GetAllControls",
				                                                                     BindingFlags.Instance | BindingFlags.NonPublic);
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public cComboBox()
		{		
            m_PrintableControl = new PrintableControl(this);
			this.Name = "cbTemplate";
			m_ComboBox = new ComboBox ();
			// Unlike the date picker, the combo box is a child from the start; InputMode later
			// removes it or adds it back.
			this.Controls.Add (m_ComboBox);

			//prevent input
			m_ComboBox.Enabled = false;

            //Attach a method to handle the changed index event
            m_ComboBox.DropDownClosed += new EventHandler(m_ComboBox_DropDownClosed);
            m_ComboBox.TextChanged += new EventHandler(m_ComboBox_TextChanged);
			m_ComboBox.SelectedIndexChanged += new EventHandler(m_ComboBox_SelectedIndexChanged);
            m_ComboBox.SelectedText = string.Empty;
			ActualPosition = this.Bounds;
            this.ForeColor = System.Drawing.Color.Black;
            this.BackColor = System.Drawing.Color.White;
		}
		/// <summary>
		/// Dispose called by mainform to dispose this control
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			base.Dispose (disposing);
			
			if(disposing && m_ComboBox != null)
			{
				m_ComboBox.Dispose ();
			}
		}

        /// <summary>
        /// Checks for text changed in the selected index
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void m_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A selection of -1 is not recorded, so the previous valid index is kept for
            // TextChanged to use.
            if(Index != -1)
            {
                m_HeldSelectedIndex = Index;
            }
            Text = m_ComboBox.Text;
        }

        protected virtual void m_ComboBox_TextChanged(object sender, EventArgs e)
        {
            if (m_ComboBox.Items != null)
            {
                // With DropDown style the typed text overwrites the held item, which lets the user
                // edit an entry in place, but only while no other item is selected.
                if (m_HeldSelectedIndex >= 0 && m_HeldSelectedIndex < m_ComboBox.Items.Count)
                {
                    if (m_HeldSelectedIndex == Index || Index == -1)
                    {
                        // The comparison is needed because assigning an item raises TextChanged
                        // again; without it the handler would keep reassigning the same text.
                        if (m_ComboBox.Items[m_HeldSelectedIndex].ToString() != m_ComboBox.Text)
                        {
                            m_ComboBox.Items[m_HeldSelectedIndex] = m_ComboBox.Text;
                        }
                    }
                }
            }

            // The panel Text always mirrors the combo text, whether or not an item was changed.
            Text = m_ComboBox.Text;
        }

        protected virtual void m_ComboBox_DropDownClosed(object sender, EventArgs e)
        {           
            m_HeldSelectedIndex = Index;
            Text = m_ComboBox.Text;
        }

		#region ICloneable Members

		public object Clone()
		{
			cComboBox ctrl = new cComboBox();			
			
			this.m_PrintableControl.CloneParentControl(ctrl);
			//now do our stuff
			ctrl.m_ComboBox.DropDownStyle = this.m_ComboBox.DropDownStyle;
			foreach (object s in this.m_ComboBox.Items)
			{
				ctrl.m_ComboBox.Items.Add (s);
			}
			// Items are copied before the index is set, since a SelectedIndex beyond the item
			// count would throw.
			ctrl.m_ComboBox.SelectedIndex = this.m_ComboBox.SelectedIndex;            
			// Text is copied after the index so that edited text in DropDown style is kept and not
			// replaced by the selected item.
			ctrl.m_ComboBox.Text = this.m_ComboBox.Text;
			ctrl.AutoIncrement = this.AutoIncrement;
			return ctrl;
		}

		#endregion

		#region Serialization code
		//protected constructor needed for Serialization
		protected cComboBox(SerializationInfo info, StreamingContext context) 
		{
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.UpdateStyles();
			this.m_PrintableControl = new PrintableControl(this);
			m_ComboBox = new ComboBox ();
			this.Controls.Add (m_ComboBox);
			m_ComboBox.Enabled = false;
			m_ComboBox.DropDownClosed += new EventHandler(m_ComboBox_DropDownClosed);
			m_ComboBox.TextChanged += new EventHandler(m_ComboBox_TextChanged);
			m_ComboBox.SelectedIndexChanged += new EventHandler(m_ComboBox_SelectedIndexChanged);
			
			m_PrintableControl.DeserializeControlProperties(info);
			m_ComboBox.DropDownStyle = (System.Windows.Forms.ComboBoxStyle)info.GetValue("DropDownStyle", typeof(System.Windows.Forms.ComboBoxStyle));
			// Items must be added before the index is restored; a stored index of -1 clears the
			// selection.
			m_ComboBox.Items.AddRange((object[])info.GetValue("Items", typeof(System.Object[])));
			m_ComboBox.SelectedIndex = (int)info.GetValue("SelectedIndex", typeof(int));
		}

		/// <summary>
		/// Implements serialization
		/// </summary>
		/// <param name="info"></param>
		/// <param name="stream"></param>
		public void GetObjectData( SerializationInfo info, StreamingContext stream )
		{
			if( info == null )
				throw new ArgumentNullException( "info" );		
	
			object[] items = new object[m_ComboBox.Items.Count];
			m_ComboBox.Items.CopyTo(items, 0);	
			info.AddValue("Items", items);
			info.AddValue("DropDownStyle", m_ComboBox.DropDownStyle);
			info.AddValue("SelectedIndex", m_ComboBox.SelectedIndex);			
			m_PrintableControl.SerializeControlProperties(info);
		}
		#endregion
		#region IXmlSerializable Members

		System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema()
		{
			throw new NotImplementedException("The method or operation is not implemented.");
		}

		void IXmlSerializable.ReadXml(System.Xml.XmlReader reader)
		{
			reader.ReadStartElement();
			
			m_PrintableControl.DeserializeControlProperties(reader);
			// The font, size and text come from the shared properties just read, and are applied
			// before the items so that the child layout matches them.
			m_ComboBox.Font = this.PrintFont;
			m_ComboBox.Size = this.Size;
			m_ComboBox.Text = this.Text;
			// The element order here has to match WriteXml: shared properties, the items array,
			// selected_index, then auto_increment.
			m_ComboBox.Items.AddRange(reader.ReadXmlAsArray<object> () );
			m_ComboBox.SelectedIndex = reader.ReadElementContentAsInt("selected_index", string.Empty);

			// Data written without auto_increment is read as true, which matches the field
			// default.
			if (reader.Name == "auto_increment") {
				this.AutoIncrement = reader.ReadElementContentAsBoolean("auto_increment", string.Empty);
			} else {
				this.AutoIncrement = true; //reset
			}

			// Skips any unread elements up to the closing combo_box element.
			while (reader.Name != "combo_box")
				reader.Read ();

			reader.ReadEndElement ();
		}

		void IXmlSerializable.WriteXml(System.Xml.XmlWriter writer)
		{
			writer.WriteStartElement ("combo_box", string.Empty);
			m_PrintableControl.SerializeControlProperties(writer);

			object[] items = new object[m_ComboBox.Items.Count];
			m_ComboBox.Items.CopyTo(items, 0);	

			items.WriteXmlAsArray (writer);
			writer.WriteElementString("selected_index", m_ComboBox.SelectedIndex.ToString(CultureInfo.InvariantCulture));
			// ToLowerInvariant writes "true" or "false", which is the form
			// ReadElementContentAsBoolean accepts.
			writer.WriteElementString("auto_increment", this.AutoIncrement.ToString().ToLowerInvariant ());
			writer.WriteEndElement ();
		}

		#endregion
		#region iIncrementable Members

		/// <summary>
		/// Interface function to allow the incrementing of a serial number
		/// </summary>
		public void IncrementValue ()
		{
			// Each printed label steps to the next item and wraps to the first after the last;
			// with no selection it starts at 0. An empty list is left unchanged.
			if (m_ComboBox.Items.Count > 0)
			{
				if (m_ComboBox.SelectedIndex < 0 || m_ComboBox.SelectedIndex+1 == m_ComboBox.Items.Count)
				{
					m_ComboBox.SelectedIndex = 0;
				}
				else if (m_ComboBox.SelectedIndex+1 < m_ComboBox.Items.Count)
				{
					m_ComboBox.SelectedIndex++;
				}
			}
		}

		#endregion

		#region Other public methods
		/// <summary>
		/// Adds an array of new items to the combobox
		/// </summary>
		/// <param name="items"></param>
		public void AddItems (string[] items)
		{
			m_ComboBox.Items.AddRange (items);
		}
		#endregion

		#region Source Control Replacement code
		#region Buffer Painting
		/// <summary>
		/// OnPaint method.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint (PaintEventArgs e)
		{
			base.OnPaint (e);
		}
		
		/// <summary>
		/// Paints the background of the panel.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaintBackground(PaintEventArgs e) 
		{
			base.OnPaintBackground (e);
		}

		/// <summary>
		/// Print this label in a generic graphics device including PDF print device
		/// </summary>
		/// <param name="printTarget"></param>
		public void Print(Graphics printTarget)
		{
            GraphicsState gState = printTarget.Save();
			GraphicsExtensions.TranslateTransform(printTarget, ActualPosition.X, ActualPosition.Y);
            printTarget.SetClip(new Region(new Rectangle(new Point(0, 0), ActualPosition.Size)), CombineMode.Replace);
			Color backColor = this.Negative ? this.BackColor.Negative() : this.BackColor;
            Color textColor = this.Negative ? this.ForeColor.Negative() : this.ForeColor;
            Rectangle rText = new Rectangle(Point.Empty, ActualPosition.Size);
			if (!this.Transparent) 
			{
				printTarget.Clear (backColor);
			}

			using (Brush b = new SolidBrush (textColor))
				printTarget.DrawText (m_ComboBox.Text, this.PrintFont, b, rText);
            
			printTarget.Restore(gState);
		}


		/// <summary>
		/// Paint to the offscreen buffer
		/// </summary>
		/// <param name="paintTarget"></param>
		public virtual void PaintToBuffer(Graphics paintTarget)
		{
			if (Width == 0 || Height == 0) {
				return;
			}
			
			using (Bitmap b = new Bitmap(this.Width, this.Height, PixelFormat.Format32bppArgb)) {
				m_ComboBox.DrawToBitmap (b, new Rectangle (0, 0, Width, Height));
				// On Mono, DrawToBitmap leaves out the inner child controls, so each one is drawn
				// separately and laid over the image offset by 3 pixels.
				if (MonoSupport.IsRunningOnMono) {
					// show controls inside comboBox 
					using (Bitmap bC = new Bitmap (Width - 2, Height - 2, PixelFormat.Format32bppArgb)) {
						// get the controls currently used in this comboBox
						// note: calling ComboBox.Controls.GetAllControls() cause exception (mono 2.6.x): Collection was modified; enumeration operation may not execute. 
						Control[] allControls = (Control[])m_MonoGetAllControls.Invoke (m_ComboBox.Controls, null);
						foreach (Control c in allControls) {
							c.DrawToBitmap (bC, c.Bounds);
						}
						using (var g = Graphics.FromImage(b)) {
							g.DrawImage (bC, 3, 3);
						}
					}
				}

				//copy the bitmap of the combobox to buffer area of this control
				paintTarget.DrawImage (b, Point.Empty);

				//paint ComboBox background only if OS not support XP-theme 
				if (!MonoSupport.IsRunningOnMono && ComCtl32.Version.CompareTo (new Version ("6.10")) < 0) {
					//paint shadow editbox of the combobox without scrollbar and dropbutton
					TextFormatFlags flags = TextFormatFlags.TextBoxControl | TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.PreserveGraphicsTranslateTransform | TextFormatFlags.NoPadding;
					// The rectangle is inset by 3 pixels and leaves out the drop button width, so
					// the text covers only the edit area.
					Rectangle backRect = new Rectangle (3, 3, m_ComboBox.Width - SystemInformation.VerticalScrollBarWidth - 4, m_ComboBox.Height - 3);
					ControlPaint.DrawStringDisabled (paintTarget, m_ComboBox.Text, m_ComboBox.Font, SystemColors.ButtonFace, backRect, flags);
				}				
			}
		}

		/// <summary>
		/// Paint the background to the buffer
		/// </summary>
		/// <param name="paintTarget"></param>
		public virtual void PaintBackgroundToBuffer(Graphics paintTarget)
		{
			//nop
		}

		

		#endregion

		/// <summary>
		/// Raise an OnClick event.  Not overridden here
		/// </summary>
		/// <param name="e"></param>
		public virtual void RaiseOnClick(EventArgs e)
		{
			this.OnClick (e);
		}

		/// <summary>
		/// Raise an OnMouseDown event
		/// </summary>
		/// <param name="e"></param>
		public virtual void RaiseOnMouseDown(MouseEventArgs e)
		{
			this.OnMouseDown (e);
		}


		/// <summary>
		/// Raise an OnMouseUp event
		/// </summary>
		/// <param name="e"></param>
		public virtual void RaiseOnMouseUp(MouseEventArgs e)
		{
			this.OnMouseUp (e);
			if(e.Button == MouseButtons.Right && ContextMenuStrip != null)
			{
				if (MonoSupport.IsRunningOnMono) {
					(ContextMenuStrip as ContextMenuStripEx).SetSourceControl (this);
				}
				ContextMenuStrip.Show(this, e.Location);
			}
		}

		/// <summary>
		/// Raise an OnMouseEnter event
		/// </summary>
		/// <param name="e"></param>
		public virtual void RaiseOnMouseEnter (EventArgs e)
		{
			this.IsEntered = true;		
			this.OnMouseEnter (e);
		}

		/// <summary>
		/// Raise an OnMouseLeave event
		/// </summary>
		/// <param name="e"></param>
		public virtual void RaiseOnMouseLeave (EventArgs e)
		{
			this.IsEntered = false;		
			this.OnMouseLeave (e);
		}

		/// <summary>
		/// Raise an OnMouseMove event
		/// </summary>
		/// <param name="e"></param>
		public virtual void RaiseOnMouseMove(MouseEventArgs e)
		{
			this.OnMouseMove (e);
		}

		/// <summary>
		/// This method calls down into the PrintableControl
		/// </summary>
		/// <param name="currentScale"></param>
		/// <param name="scaledLocation"></param>		
		public void SetScaledLocation(float currentScale, Point scaledLocation)
		{
			m_PrintableControl.SetScaledLocation (currentScale, scaledLocation);
		}

		/// <summary>
		/// This method calls down into the PrintableControl
		/// </summary>		
		public void ScaleReset()
		{
			m_PrintableControl.ScaleReset();
		}

		#region Buffer Sizing
		/// <summary>
		/// set the width only.  The control height will remain the same
		/// </summary>
		/// <param name="currentScale"></param>
		/// <param name="width"></param>
		public void SetScaledWidth(float currentScale, int width)
		{
			//call parent method
            m_PrintableControl.SetScaledWidth(currentScale, width);
            m_ComboBox.Width = this.Width;
			//This resets the offending area for the SizeToFit calls to recalc differently.
			m_ComboBox.Select (0,0);
		}

		/// <summary>
		/// This method sets the height only leaving the width constant
		/// </summary>
		/// <param name="currentScale"></param>
		/// <param name="height"></param>
		public void SetScaledHeight(float currentScale, int height)
		{
			m_PrintableControl.SetScaledHeight (currentScale, height);
			m_ComboBox.Height = height;
		}
		#endregion

		/// <summary>
		/// Sets the location and scaling for the control
		/// </summary>
		/// <param name="currentScale"></param>		
		public void ScaleLocation (float currentScale)
		{
			m_PrintableControl.ScaleLocation (currentScale);			
		}

		/// <summary>
		/// Sets or gets the location, size of this control in
		/// the label 
		/// </summary>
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

		#region Font Handling
		/// <summary>
		/// returns the physical font that we print with
		/// </summary>
		public Font PrintFont			
		{
			get 
			{
                return m_PrintableControl.PrintFont;
			}
			set 
			{
				// call parent method
				m_PrintableControl.PrintFont = value;                        
				//then we can set the font of the combobox it self
				m_ComboBox.Font = this.Font;
			}

		}

		/// <summary>
		/// This gets the longest item in the combo box for calculation
		/// of scaling
		/// </summary>
		/// <returns></returns>
		private string getLongestItem ()
		{
			string longest = string.Empty;

			// This assumes every item is a string; an item of any other type would throw an
			// InvalidCastException here.
			foreach (string s in m_ComboBox.Items)
			{
				if (longest.Length < s.Length)
				{
					longest = s;
				}
			}
			return longest;		
		}

		
		/// <summary>
		/// This method sets if this is an input mode control or not and
		/// changes visibility accordingly
		/// </summary>
		public bool InputMode		
		{
			get 
			{				
				return m_PrintableControl.InputMode;
			}
			set 
			{
				// Visibility is set before the combo box is added to or removed from the control.
				Visible = value;
				if (value)
				{
                    if (!Controls.Contains(m_ComboBox)) {
                        Controls.Add(m_ComboBox);
                    }
				}
				else
				{
                    Controls.Remove(m_ComboBox);
				}
				m_ComboBox.Enabled = value;
				m_PrintableControl.InputMode = value;
			}

		}
		#endregion

		#region Scaling Sizing
		/// <summary>
		/// This is the one that scales the label size (i.e., when the
		/// font is originally set, logically like a tex box appears differently
		/// when it is printes than it appears on screen
		/// </summary>
		/// <param name="currentScale"></param>
		public void ScaleFont (float currentScale)
		{
			//call parent method
            m_PrintableControl.ScaleFont(currentScale);
            //now resize the font
            m_ComboBox.Font = this.Font;
			//then set the height as just large as necessary
            this.Height = m_ComboBox.Height;
            // Stores the height that results from the font as the scaled height, which also sets
            // the combo box height.
            SetScaledHeight(currentScale, this.Height);
		}

		/// <summary>
		/// This is the one that scales the label size (i.e., when the
		/// font is originally set, logically like a tex box appears differently
		/// when it is printes than it appears on screen
		/// </summary>
		/// <param name="currentScale"></param>
		public void ScaleControl (float currentScale) 
		{
            m_PrintableControl.ScaleControl(currentScale);
            this.m_ComboBox.Width = this.Width;
			// PreferredHeight depends on the font, so the panel height always follows the combo
			// box and is never set by the user.
			this.Height = m_ComboBox.PreferredHeight ;
			//This resets the offending area for the SizeToFit calls to recalc differently.
			m_ComboBox.Select (0,0);
		}
		#endregion
		#endregion

		#region Source Control Replacement code

		#region iPrintableControl Members
		/// <summary>
		/// Sets or gets the transparency property
		/// </summary>
		public bool Transparent			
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

		/// <summary>
		/// This controls if the boundary of the control shows up in test mode.
		/// One is supposed to see through a [oly control
		/// </summary>
		public bool DisplayTransparent			
		{
			get 
			{				
				return false;
			}
		}

		/// <summary>
		/// Does this control allow width resizing
		/// </summary>
		public bool CanResizeWidth			
		{
			get 
			{				
				return true;
			}
		}

		/// <summary>
		/// Can this control have its height resized
		/// </summary>
		public bool CanResizeHeight			
		{
			get 
			{				
				return false;
			}
		}

		#endregion
		#region Negative/Transparent
		/// <summary>
		/// Sets or gets if we are printing this control in negative
		/// </summary>
		public bool Negative			
		{
			get 
			{				
				return m_PrintableControl.Negative ;
			}
			set 
			{
				m_PrintableControl.Negative = value;
			}

		}

		#endregion
		#region List Handling methods

		#region Data Sources
		/// <summary>
		/// Gets or sets the item array for the object
		/// </summary>
		public string[] ItemArray			
		{
			get 
			{				
				//get the current list
				string[] items = new string[m_ComboBox.Items.Count];
				m_ComboBox.Items.CopyTo (items, 0);                
				return items;
			}
			set 
			{
				// Clear resets the selection, so the old index is restored only if it still falls
				// inside the new list; otherwise nothing is selected.
				int saveCurrentIndex = this.Index;
				m_ComboBox.Items.Clear ();
				m_ComboBox.Items.AddRange (value);	
				if (saveCurrentIndex>= 0 && saveCurrentIndex < m_ComboBox.Items.Count)
				{
					this.Index = saveCurrentIndex;
				}
			}
		}

		#endregion

		/// <summary>
		/// Empties the underlying lists
		/// </summary>
		public void Clear ()
		{			
			m_ComboBox.Items.Clear ();
		}

		#endregion
		#region Browse methods

		#region Implementation of iIndexDisplay
		/// <summary>
		/// Simple method to increment the index and load a new record if not at the end.
		/// This method is provided for the navigation bar.
		/// Returns true if successful, false otherwise
		/// </summary>
		/// <returns></returns>
		public bool IncrementIndex ()
		{
			// This stops at the last item and does not wrap, unlike IncrementValue; with no
			// selection (-1) it moves to index 0.
			if (m_ComboBox.Items.Count > 0 && m_ComboBox.SelectedIndex < m_ComboBox.Items.Count -1)
			{
				m_ComboBox.SelectedIndex ++;				
				return true;
			}
			return false;
		}
        
		/// <summary>
		/// Simple method to decrement the index and load a new record if not at the beginning.
		/// This method is provided for the navigation bar.
		/// Returns true if successful, false otherwise
		/// </summary>
		/// <returns></returns>
		public bool DecrementIndex ()
		{
			if (m_ComboBox.Items.Count > 0 && m_ComboBox.SelectedIndex > 0)
			{
				m_ComboBox.SelectedIndex --;
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Goes to the beginning or end of the records
		/// </summary>
		public void GoToFirstIndex ()
		{
			if (m_ComboBox.Items.Count > 0)
			{
				m_ComboBox.SelectedIndex = 0;                
			}
		}

		/// <summary>
		/// Goes to the end of the records
		/// </summary>
		public void GoToLastIndex ()
		{
			if (m_ComboBox.Items.Count > 0)
			{
				m_ComboBox.SelectedIndex = m_ComboBox.Items.Count -1;
			}
		}
		
		/// <summary>
		/// returns the minimum index for the underlying list.  Or, MinIndex - 1 
		/// if the list is empty
		/// </summary>        
		public int MinimumIndex			
		{
			get 
			{                
				return 0;
			}			
		}
		/// <summary>
		///  returns the maximum index for the underlying list.  Or, MinIndex - 1 
		/// if the list is empty
		/// </summary>        
		public int MaximumIndex			
		{
			get 
			{
				// For an empty list this returns -1, one below MinimumIndex.
				return m_ComboBox.Items.Count -1;        
			}
		}
		/// <summary>
		///  gets or sets the index
		/// </summary>
		public int Index			
		{
			get 
			{				
				return m_ComboBox.SelectedIndex;
			}
			set 
			{
				m_ComboBox.SelectedIndex = value;
			}

		}
		#endregion
		#endregion

		#region AutoIncrement property
		/// <summary>
		/// This handles the event that we have to increment our selected index
		/// if we are set up to do that.
		/// </summary>
		public bool AutoIncrement			
		{
			get 
			{				
				return m_AutoIncrement;
			}
			set 
			{
				m_AutoIncrement = value;
			}

		}
		#endregion

		#endregion

	}
}
