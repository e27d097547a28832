using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;

namespace EditModule
{
	partial class frmLabelDesigner : Form
	{
		#region SelectedLabelBox Methods
		
		private void SelectedItemsBox_MouseMove(object sender, MouseEventArgs e)
		{
			// The pointer position is in SelectedItemsBox client coordinates. Every threshold
			// below (6, 12, 16) is measured from the box's own edges.
			Point pPoint = new Point(e.X, e.Y);
			// This captures the box's bounds before any move or resize, so the old area can be
			// erased together with the new one.
			Region rblip = new Region(SelectedItemsBox.Bounds);

			if (m_CurrentLabel.SelectedControls.Count > 0 && !m_InputMode)
			{
				bool hScalable = true;
				bool wScalable = true;

				if (m_CurrentLabel.SelectedControls.Count == 1)
				{
					hScalable = ((iPrintableControl)m_CurrentLabel.SelectedControls[0]).CanResizeHeight;
					// A single item can always be width-resized when the pointer is within 12
					// pixels of the box's left edge, even if the item reports CanResizeWidth as
					// false.
					wScalable = ((iPrintableControl)m_CurrentLabel.SelectedControls[0]).CanResizeWidth || pPoint.X < 12;
				}
				else
				{
					// With more than one item selected, neither axis is scalable, so only the move
					// cursor and hand cursor can appear and the resize branches below never apply.
					hScalable = wScalable = false;
				}

				//no buttons pressed
				if (e.Button == MouseButtons.None)
				{
					//diagonal resize area
					if ((SelectedItemsBox.Height - 12 - pPoint.Y) <= 6 && (SelectedItemsBox.Width - 12 - pPoint.X) <= 6 && wScalable && hScalable)
					{
						// The corner zone is tested first. Its test is the horizontal test and the
						// vertical test combined, so those would catch corner hits if checked
						// before it. For example, with Width 100 the zone starts at X >= 82,
						// because 100 - 12 - 82 = 6.
						this.Cursor = Cursors.SizeNWSE;
					}
					    
					//horizontal resize area
					else if ((this.SelectedItemsBox.Width - 12 - pPoint.X) <= 6 && wScalable)
					{
						this.Cursor = Cursors.SizeWE;
					}
					
					//vertical resize area
					else if ((this.SelectedItemsBox.Height - 12 - pPoint.Y) <= 6 && hScalable)
					{
						this.Cursor = Cursors.SizeNS;
					}
					//edit box area
					else if (pPoint.X <= 6 || pPoint.Y <= 6)
					{
						this.Cursor = Cursors.SizeAll;
					}
					//toolbox area
					else if (pPoint.X <= (this.SelectedItemsBox.Width - 6) && pPoint.Y <= (this.SelectedItemsBox.Height - 6))
					{
						this.Cursor = Cursors.Hand;
					}
					//default cursor
					else
					{
						this.Cursor = Cursors.Default;
					}
				}
				//mouse dragging
				else
				{
					// Dragging depends on the cursor chosen during the last button-free move. The
					// cursor shape is the only record of which drag mode is active.
					if (this.Cursor == Cursors.SizeAll && e.Button == MouseButtons.Left)
					{
						// When there is no delta, nothing happens, so the box is not redrawn and
						// no undo entry is made.
						if (((pPoint.Y - m_ResizeControlClickPoint.Y) != 0) || ((pPoint.X - m_ResizeControlClickPoint.X) != 0))
						{
							foreach (Control sView in m_CurrentLabel.SelectedControls)
							{
								sView.SetBounds(sView.Left + (pPoint.X - m_ResizeControlClickPoint.X), sView.Top + (pPoint.Y - m_ResizeControlClickPoint.Y), sView.Width, sView.Height);

								((iPrintableControl)sView).SetScaledLocation(m_CurrentLabel.CumulativeScale, sView.Location);
								
								//force label redraw
								sView.Invalidate();
							}
							
							//move selection box accordingly
							SelectedItemsBox.SetBounds(SelectedItemsBox.Left + (pPoint.X - m_ResizeControlClickPoint.X), SelectedItemsBox.Top + (pPoint.Y - m_ResizeControlClickPoint.Y), SelectedItemsBox.Width, SelectedItemsBox.Height);
							
							// nPoint applies the delta a second time to a box that has already
							// moved. The scaled location therefore sits one delta ahead of the
							// displayed location.
							Point nPoint = new Point(SelectedItemsBox.Left + (pPoint.X - m_ResizeControlClickPoint.X), SelectedItemsBox.Top + (pPoint.Y - m_ResizeControlClickPoint.Y));
							SelectedItemsBox.SetScaledLocation(m_CurrentLabel.CumulativeScale, nPoint);
							
							// This flag makes the next left MouseUp push the snapshot from
							// SaveTempAction onto the undo stack.
							m_ResizeChangeMade = true;
							UpdateRulerArtifactBounds();

							//union the box bounds after the move with the original to 
							//allow for both erasing and redraw in one operation
							rblip.Union(SelectedItemsBox.Bounds);
							m_CurrentLabel.Invalidate(rblip);
							// Update paints the invalidated area right away instead of waiting for
							// the message queue, which keeps dragging responsive.
							m_CurrentLabel.Update();
						}
					}
					//diagonal resizing
					else if (this.Cursor == Cursors.SizeNWSE && e.Button == MouseButtons.Left && m_CurrentLabel.SelectedControls.Count <= 2)
					{
						//check selected item width and height
						int w = SelectedItemsBox.Width + (pPoint.X - m_ResizeControlClickPoint.X);
						// The click point is moved forward only after a successful resize, so the
						// delta is relative to the last applied size and not to the original
						// click.
						int h = SelectedItemsBox.Height + (pPoint.Y - m_ResizeControlClickPoint.Y);

						//only resize to positive values larger than the minimum
						//only resize if there is a possible difference to be made
						if ((w > 16) && (h > 16) && (w != SelectedItemsBox.Width || h != SelectedItemsBox.Height))
						{
							foreach (Control sView in m_CurrentLabel.SelectedControls)
							{
								// Holding Shift keeps proportions, but only for pictures that have
								// an image and for shapes. Every other control falls through to a
								// free resize.
								if ((Control.ModifierKeys == Keys.Shift) && ((sView is cPictureBox && ((cPictureBox)sView).Image != null) || (sView is cTransparentShape)))
								{
									cTransparentShape shape = sView as cTransparentShape;
									cPictureBox pbox = sView as cPictureBox;
									
									//resize both width and height to the same amount
									//using the aspect ratio if needed
									if (pbox != null && pbox.Image != null)
									{
										// The aspect ratio is height over width. For example, a
										// 200x100 image gives 0.5, so a width of 80 becomes a
										// height of 40.
										float aspectR = ((float)pbox.Image.Height /(float)pbox.Image.Width);
										sView.Width += (pPoint.X - m_ResizeControlClickPoint.X);
										
										
										// At 90 or 270 degrees the displayed image is turned, so
										// the inverse ratio is used. With the same image, a width
										// of 80 then gives a height of 160.
										if (pbox.Rotation == 0 || pbox.Rotation == 180)
										{
											sView.Height = Convert.ToInt32(pbox.Width * aspectR);
										}
										else
										{
											sView.Height = Convert.ToInt32(pbox.Width * (1.0f/aspectR));
										}
										
										pbox.SetScaledWidth(m_CurrentLabel.CumulativeScale, pbox.Width);
										pbox.SetScaledHeight(m_CurrentLabel.CumulativeScale, pbox.Height);
									}
									else if (shape != null)
									{
										//always squared off
										sView.Width += (pPoint.X - m_ResizeControlClickPoint.X);
										// A shape resized with Shift always takes the new width as
										// its height, so it stays square.
										sView.Height = shape.Width;

										shape.SetScaledWidth(m_CurrentLabel.CumulativeScale, shape.Width);
										shape.SetScaledHeight(m_CurrentLabel.CumulativeScale, shape.Height);
									}
								}
								else
								{
									// The X > 12 check stops the width from growing while the
									// pointer is still near the left edge.
									if (wScalable && pPoint.X > 12)
									{
										sView.Width += (pPoint.X - m_ResizeControlClickPoint.X);
										((iPrintableControl)sView).SetScaledWidth(m_CurrentLabel.CumulativeScale, sView.Width);
									}
									if (hScalable && pPoint.Y > 12)
									{
										sView.Height += (pPoint.Y - m_ResizeControlClickPoint.Y);
										((iPrintableControl)sView).SetScaledHeight(m_CurrentLabel.CumulativeScale, sView.Height);
									}
								}
							}

							// The box is recomputed from the resized items here, instead of being
							// set from w and h.
							CalculateSelectedItemsBoxBounds();
							
							
							// Each axis's anchor moves only when that axis actually changed. The
							// other axis keeps accumulating delta until it can apply.
							if (wScalable && pPoint.X > 12)
							{
								m_ResizeControlClickPoint.X	= pPoint.X;
							}
							
							if (hScalable && pPoint.Y > 12)
							{
								m_ResizeControlClickPoint.Y	= pPoint.Y;
							}
							
							UpdateRulerArtifactBounds();
							
							m_ResizeChangeMade = true;

							//union the box bounds after the move with the original to 
							//allow for both erasing and redraw in one operation
							rblip.Union(SelectedItemsBox.Bounds);
							m_CurrentLabel.Invalidate(rblip);
							m_CurrentLabel.Update();
						}
					}
					//can only resize width on single selection
					else if (this.Cursor == Cursors.SizeWE && e.Button == MouseButtons.Left && m_CurrentLabel.SelectedControls.Count <= 2)
					{
						// A pointer left of 12 pixels only clears the change flag. Releasing the
						// button there commits no undo entry.
						if (pPoint.X < 12)
						{
							m_ResizeChangeMade = false;
						}
						else
						{
							int width = SelectedItemsBox.Width + (pPoint.X - m_ResizeControlClickPoint.X);
							//only resize to positive values larger than the minimum
							//only resize if there is a possible difference to be made
							if ((width > 16) && (width != SelectedItemsBox.Width))
							{
								foreach (Control sView in m_CurrentLabel.SelectedControls)
								{
									if (wScalable && pPoint.X > 12)
									{
										sView.Width += (pPoint.X - m_ResizeControlClickPoint.X);
										((iPrintableControl)sView).SetScaledWidth(m_CurrentLabel.CumulativeScale, sView.Width);
									}
								}
								
								if (wScalable && pPoint.X > 12)
								{
									SelectedItemsBox.Width = width;
									SelectedItemsBox.SetScaledWidth(m_CurrentLabel.CumulativeScale, width);
									CalculateSelectedItemsBoxBounds();
									m_ResizeControlClickPoint.X	= pPoint.X;
								}
								
								UpdateRulerArtifactBounds();
								
								m_ResizeChangeMade = true;

								//union the box bounds after the move with the original to 
								//allow for both erasing and redraw in one operation
								rblip.Union(SelectedItemsBox.Bounds);
                                // Here the whole scroll window and its children are repainted. The
                                // rblip union built just above goes unused on this path.
                                pScrollWindow.Invalidate(true);
							}
						}
					}
						//can only resize height on single selection
					else if (this.Cursor == Cursors.SizeNS && m_CurrentLabel.SelectedControls.Count <= 2)
					{
						if (pPoint.Y < 12)
						{
							m_ResizeChangeMade = false;
						}
						else
						{
							int height = SelectedItemsBox.Height + (pPoint.Y - m_ResizeControlClickPoint.Y);
						    //only resize to positive values larger than the minimum
							//only resize if there is a possible difference to be made
							if ((height > 16) && (height != SelectedItemsBox.Height))
							{
								foreach (Control sView in m_CurrentLabel.SelectedControls)
								{
									if (hScalable && pPoint.Y > 12)
									{
										sView.Height += (pPoint.Y - m_ResizeControlClickPoint.Y);
										((iPrintableControl)sView).SetScaledHeight(m_CurrentLabel.CumulativeScale, sView.Height);
									}
								}
								
								if (hScalable && pPoint.Y > 12)
								{
									SelectedItemsBox.Height = height;
									SelectedItemsBox.SetScaledHeight(m_CurrentLabel.CumulativeScale, height);
									CalculateSelectedItemsBoxBounds();
									
									m_ResizeControlClickPoint.Y	= pPoint.Y;
								}
								
								
								UpdateRulerArtifactBounds();						
						
								m_ResizeChangeMade = true;
								
								//union the box bounds after the move with the original to 
								//allow for both erasing and redraw in one operation
								rblip.Union(SelectedItemsBox.Bounds);
                                pScrollWindow.Invalidate(true);
							}
						}
					}
				}
			}

		}
		
		private void SelectedItemsBox_MouseUp(object sender, MouseEventArgs e)
		{
			// Only a left-button release can commit. The temporary snapshot then becomes the undo
			// entry for the whole drag, not one entry per move event.
			if (e.Button == MouseButtons.Left)
			{
				if (m_ResizeChangeMade)
				{
					CommitTempAction();
				}
			}
			// The ruler guides are cleared on any button release, whether or not a change was
			// committed.
			ClearRulerArtifactBounds();
		}
		#endregion
		
		#region File Menu Methods
		#endregion
		#region Edit Menu Methods

		#region Clipboard Actions

		/// <summary>
		/// The arrow keys are caught here, before child controls handle them, so they nudge items
		/// by one pixel instead of changing focus or scrolling.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			//accommodate for arrow keys as shortcuts to moving
			//selected items
            if (m_CurrentLabel != null && !m_InputMode)
			{

				switch (keyData)
				{
					case Keys.Up:
						PerformControlsAction(delegate(Control c)
						{
							c.Top -= 1;
							((iPrintableControl)c).SetScaledLocation(m_CurrentLabel.CumulativeScale, c.Location);
						});
						
						// Returning true marks the key as handled, so the base class never sees
						// it.
						return true;
					case Keys.Down:
						PerformControlsAction(delegate(Control c)
						{
							c.Top += 1;
							((iPrintableControl)c).SetScaledLocation(m_CurrentLabel.CumulativeScale, c.Location);
						});
						
						return true;
					case Keys.Left:
						PerformControlsAction(delegate(Control c)
						{
							c.Left -= 1;
							((iPrintableControl)c).SetScaledLocation(m_CurrentLabel.CumulativeScale, c.Location);
						});
                        
						return true;
					case Keys.Right:
						PerformControlsAction(delegate(Control c)
						{
							c.Left += 1;
							((iPrintableControl)c).SetScaledLocation(m_CurrentLabel.CumulativeScale, c.Location);
						});
						
						return true;
				}
			}

            // Other keys, and all keys in input mode or without a label, go through normal
            // handling.
            return base.ProcessCmdKey(ref msg, keyData);
		}
		
		/// Deletes all selected controls from the CurrentLabel, if any.
		/// True if the selection is not empty, otherwise false.
		public bool DeleteControls()
		{
			if (m_CurrentLabel != null && !m_InputMode && m_CurrentLabel.SelectedControls.Count > 0 )
			{
				// The snapshot is taken before removal, so undo restores the deleted items.
				SaveAction();
				foreach (Control c in m_CurrentLabel.SelectedControls)
				{
					m_CurrentLabel.Controls.Remove(c);
				}
				
				// The region is captured before ClearSelection, which may change the box bounds.
				// This way the area being repainted is where the items were.
				Region rblip = new Region(SelectedItemsBox.Bounds);
				
				ClearSelection();
				 
				m_CurrentLabel.Invalidate(rblip); 

				return true;
			}
			return false;
		}

		
		///Copies the current selected controls to the ClipBoard
		///True if the selection is not empty, otherwise false.
		public bool CopyControls()
		{
			if (m_CurrentLabel != null && !m_InputMode && m_CurrentLabel.SelectedControls.Count > 0)
			{
				// The box location and the zoom at copy time are stored, so a paste can rebuild
				// relative offsets at whatever zoom is active then.
				m_ClipBoardCollectionPoint = SelectedItemsBox.Location;
				m_ClipBoardScale = m_CurrentLabel.CumulativeScale;

				m_ClipBoard.Clear();
				foreach (Control c in m_CurrentLabel.SelectedControls)
				{
					// Any cPanel in the selection is never copied to the clipboard.
					if (c.GetType() != typeof(cPanel))
					{
						// Clones are stored, so later edits to the label do not affect clipboard
						// contents.
						m_ClipBoard.Add((Control)((ICloneable)c).Clone());
					}
				}
				pasteToolStripButton.Enabled = true;
				return true;
			}
			return false;
		}

		///Cuts the current selected controls from the ClipBoard, if any.
		///True if the selection is not empty, otherwise false.
		public bool CutControls()
		{
			if (m_CurrentLabel != null && !m_InputMode && m_CurrentLabel.SelectedControls.Count > 0)
			{
				// A single undo entry covers the whole cut.
				SaveAction();
				m_ClipBoardCollectionPoint = SelectedItemsBox.Location;

				m_ClipBoardScale = m_CurrentLabel.CumulativeScale;


				m_ClipBoard.Clear();
				foreach (Control c in m_CurrentLabel.SelectedControls)
				{
					if (c.GetType() != typeof(cPanel))
					{
						m_ClipBoard.Add((Control)((ICloneable)c).Clone());
					}
					// Unlike copy, a cPanel in the selection is still removed from the label here,
					// even though it is not put on the clipboard.
					m_CurrentLabel.Controls.Remove(c);
				}
				ClearSelection();
				pasteToolStripButton.Enabled = true;
				// The selection box bounds are used after ClearSelection here, unlike
				// DeleteControls, which captures them first.
				m_CurrentLabel.Invalidate(SelectedItemsBox.Bounds);
				return true;
			}
			return false;
		}

		///Pastes the current controls stored in the ClipBoard to the label if not empty.
		///The {X,Y} location for the upper left corner of the controls as
		///determined by the first item in the ClipBoard. If the ClipBoard is empty, no operation occurs.
		///True if the ClipBoard is not empty, otherwise false.
		///
		///
		public bool PasteControls(Point pasteLocation)
		{			
			if (m_CurrentLabel != null && m_ClipBoard.Count > 0)
			{
				SaveAction();
				ClearSelection();
			    List<Control> pControls = new List<Control>();
				Control sView;
				foreach (Control Item in m_ClipBoard)
				{
					//clone new copy of our component
					sView = (Control)((ICloneable)Item).Clone();

					// Handlers are attached before the control is added, so it reacts to mouse
					// input right away.
					RegisterNewControlEventHandlers(sView);
                    
					//add to controls list
					m_CurrentLabel.Controls.Add(sView);
					
					// The location is read before ScaleControl, which may move the control. The
					// offset must come from the stored position.
					Point storedLocation = sView.Location;

					((iPrintableControl)sView).ScaleControl(m_CurrentLabel.CumulativeScale);
					
					// The offset from the copy point is converted to the current zoom. For
					// example, an offset of 30 copied at scale 1.0 and pasted at 2.0 lands 60
					// pixels from pasteLocation.
					float scaleF = (storedLocation.X - m_ClipBoardCollectionPoint.X) * 1.0f / m_ClipBoardScale * m_CurrentLabel.CumulativeScale;
					sView.Left = pasteLocation.X + Convert.ToInt32(scaleF);

					scaleF = (storedLocation.Y - m_ClipBoardCollectionPoint.Y) * 1.0f / m_ClipBoardScale * m_CurrentLabel.CumulativeScale;
					sView.Top = pasteLocation.Y + Convert.ToInt32(scaleF);
					
					((iPrintableControl)sView).SetScaledLocation(m_CurrentLabel.CumulativeScale, sView.Location);
					
					// Pasted items go on top of the existing ones.
					sView.BringToFront();
                    pControls.Add(sView);
				}
				//select new images
				if (!m_InputMode)
				{
					// In input mode the items are pasted but not selected, because selection is
					// not shown in preview.
					SelectControls(pControls);
				}
				
				pScrollWindow.Invalidate(true);
				
				return true;
			}
			return false;
		}
		
		#endregion

		#region Context Sensitive Actions

		///Cuts the current CmsControlsSource to the memory clipboard if one exists
		///
		private void cutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			//we can have multiple selected controls if the user has previously selected multiple
			//if the user right clicks on one of the selected controls, no changes are made
			//to the selected controls
			//
			//however, if the user clicks on another control that isn't selected, then we reset
			//the selection to just that one control.
		
			Control source = m_CmsControlsSource;
			// A right-clicked item replaces the selection only when nothing is selected. An
			// existing selection is cut as it is.
			if (m_CurrentLabel.SelectedControls.Count == 0)
			{
				///place the new control in the selection
				SelectControl(source);
			}
			
			CutControls();
		}
		
		///Copies the current CmsControlsSource to the memory clipboard if one exists
		///
		private void copyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Control source = m_CmsControlsSource;
			
			//we can have multiple selected controls if the user has previously selected multiple
			//if the user right clicks on one of the selected controls, no changes are made
			//to the selected controls
			//
			//however, if the user clicks on another control that isn't selected, then we reset
			//the selection to just that one control.
			if (m_CurrentLabel.SelectedControls.Count == 0)
			{
				///place the new control in the selection
				SelectControl(source);
			}
			
			CopyControls();
		}
		
		///Pastes the current controls stored in the memory clipboard to the label if not empty.
		///The current mouse location is used as the reference corner for the group of controls.
		///
		private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (m_CurrentLabel != null)
			{
				// The menu's screen location is where the user right-clicked, so items paste there
				// and not at the current pointer.
				PasteControls(m_CurrentLabel.PointToClient(cmsLabel.Location));
			}
		}
		
		///Pastes the current controls stored in the memory clipboard to the label if not empty.
		///The current mouse location is used as the reference corner for the group of controls.
		///
		///True if the Current Label is not null and not in input mode, otherwise false.
		public bool EditMenuPasteControls()
		{
			// This checks the label's own InputMode, not m_InputMode. It returns true even when
			// the clipboard is empty and nothing is pasted.
			if (m_CurrentLabel != null && !m_CurrentLabel.InputMode)
			{
				// The pointer is tested in scroll-window coordinates, the same space as the
				// label's Bounds. A pointer outside the label pastes at its center.
				if(m_CurrentLabel.Bounds.Contains(pScrollWindow.PointToClient(Cursor.Position)))
				{
					PasteControls(m_CurrentLabel.PointToClient(Cursor.Position));
				}
				else
				{
					PasteControls(new Point(m_CurrentLabel.Width / 2, m_CurrentLabel.Height / 2));
				}
				return true;
			}
			return false;
		}
		
		///Deletes all selected items with the selected items collection if not empty
		///The delete operation is stored as an action for the undo cue.
		private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Control source = m_CmsControlsSource;
			
			//we can have multiple selected controls if the user has previously selected multiple
			//if the user right clicks on one of the selected controls, no changes are made
			//to the selected controls
			//
			//however, if the user clicks on another control that isn't selected, then we reset
			//the selection to just that one control.
			if (m_CurrentLabel.SelectedControls.Count == 0)
			{
				///place the new control in the selection
				SelectControl(source);
			}
			
			DeleteControls();
		}

		#endregion

		#endregion
		#region Undo Methods
		
		///Saves a temporary copy of the current label to the undo stack of the label.
		///
		private void SaveAction()
		{
			if (m_CurrentLabel != null)
			{
				// Any new action throws away the redo history, as is usual for linear undo.
				tsbRedo.Enabled = false;
				tsbUndo.Enabled = true;
				m_Redo.Clear();
				// The whole label is cloned for each undo step, so memory grows with label size
				// times undo depth.
				m_Undo.Push((cPanel)((ICloneable)m_CurrentLabel).Clone());
				m_Saved = false;
				
			}
		}

		///Saves a temporary copy of the current label that can be committed to the stack
		///at a later time.
		private void SaveTempAction()
		{
			if (m_CurrentLabel != null)
			{
				// The snapshot is only held here. It reaches the undo stack only through
				// CommitTempAction, so canceled drags leave no entry.
				m_TempAction = (cPanel)((ICloneable)m_CurrentLabel).Clone();
			}
		}

		///Makes the temporary copy stored in SaveTempAction permanent on the undo stack.
		private void CommitTempAction()
		{
			if (m_TempAction != null)
			{
				tsbRedo.Enabled = false;
				tsbUndo.Enabled = true;
				m_Redo.Clear();
				m_Undo.Push(m_TempAction);
				// The snapshot is cleared, so a second MouseUp cannot push the same state twice.
				m_TempAction = null;
				m_Saved = false;
			}
		}

		private void btnUndo_Click(object sender, EventArgs e)
		{
			Undo();
		}

        /// <summary>
        /// Restores the previous label pointed to in the Undo stack if available, moving the current 
        /// label to the redo stack. If the undo stack is empty, this method does nothing.
        /// </summary>
        /// <returns>True if the undo stack is not empty. False otherwise</returns>
		public bool Undo()
		{
			

			if (m_CurrentLabel != null && m_Undo.Count != 0)
			{
				// Painting is paused while the label is swapped, to avoid flicker from the remove
				// and add.
				PauseDrawing(pScrollWindow);
				// AutoScrollPosition reads as negative values but must be set as positive ones,
				// hence the Math.Abs below.
				Point globalPoint = pScrollWindow.AutoScrollPosition;
				
				pScrollWindow.Controls.Remove(m_CurrentLabel);
				
				// The zoom is kept from the outgoing label. Undo changes content but never zoom,
				// so the restored snapshot takes the current scale.
				float scaleCopy = m_CurrentLabel.CumulativeScale;
								
				
				m_Redo.Push(m_CurrentLabel);
				m_CurrentLabel = m_Undo.Pop();
				
				//remove the previously attached dragbox
				m_CurrentLabel.Controls.Remove(DragBox);
				
				m_CurrentLabel.CumulativeScale = scaleCopy;
				rlrTop.ZoomLevel = scaleCopy;
	            rlrLeft.ZoomLevel = scaleCopy;
				
				// A snapshot from the undo stack may never have been wired to this form. Events
				// are registered once per label object, so one coming back from redo is not wired
				// twice.
				if (!m_CurrentLabel.EventsRegistered)
				{
					RegisterCurrentLabelEvents();
					RegisterCurrentLabelControlEvents();
					m_CurrentLabel.EventsRegistered = true;
				}

				pScrollWindow.Controls.Add(m_CurrentLabel);
				
				// The scale is reset first, then reapplied, so ScaleLabel works from the unscaled
				// size and does not compound on a leftover scale.
				m_CurrentLabel.ScaleReset();
				m_CurrentLabel.ScaleLabel(m_CurrentLabel.CumulativeScale);
				CenterLabel();
				
				if (m_CurrentLabel.SelectedControls.Count > 0)
				{
					CalculateSelectedItemsBoxBounds();
				}
				
				Point scrollPos = new Point();
				scrollPos.X = System.Math.Abs( globalPoint.X );
				scrollPos.Y = System.Math.Abs( globalPoint.Y );

				pScrollWindow.AutoScrollPosition = scrollPos;

				// Input mode is reapplied so the restored label matches the form's current mode
				// and clears selection in preview.
				SetInputMode(m_InputMode);

				tsbRedo.Enabled = true;
				
				if (m_Undo.Count == 0)
				{
					tsbUndo.Enabled = false;
				}
				
				// Undo also marks the document unsaved, even when returning to a saved state.
				m_Saved = false;
				
				ResumeDrawing(pScrollWindow);
				pScrollWindow.Invalidate(true);
				return true;
				

			}
			return false;
		}

		private void btnRedo_Click(object sender, EventArgs e)
		{
			Redo();
		}

		///Restors the next label pointed to in the redo stack if available, moving the current 
		///label to the undo stack.
		///True if Current Label is not null and the Redo stack is not empty, otherwise false.
		public bool Redo()
		{
			if (m_CurrentLabel != null && m_Redo.Count > 0)
			{
				PauseDrawing(pScrollWindow);
				
				Point globalPoint = pScrollWindow.AutoScrollPosition;
				
				pScrollWindow.Controls.Remove(m_CurrentLabel);
				
				float scaleCopy = m_CurrentLabel.CumulativeScale;
				
				m_Undo.Push(m_CurrentLabel);
				m_CurrentLabel = m_Redo.Pop();

				m_CurrentLabel.CumulativeScale = scaleCopy;
				rlrTop.ZoomLevel = scaleCopy;
	            rlrLeft.ZoomLevel = scaleCopy;
				
				// Unlike Undo, Redo does not remove the drag box or register events. Labels here
				// came from the current label, which already has both.
				pScrollWindow.Controls.Add(m_CurrentLabel);
				
				m_CurrentLabel.ScaleReset();
				m_CurrentLabel.ScaleLabel(m_CurrentLabel.CumulativeScale);
				CenterLabel();
				
				if (m_CurrentLabel.SelectedControls.Count > 0)
				{
					CalculateSelectedItemsBoxBounds();
				}
				
				Point scrollPos = new Point();
				scrollPos.X = System.Math.Abs( globalPoint.X );
				scrollPos.Y = System.Math.Abs( globalPoint.Y );

				pScrollWindow.AutoScrollPosition = scrollPos;

				SetInputMode(m_InputMode);

				tsbUndo.Enabled = true;
				
				if (m_Redo.Count == 0)
				{
					tsbRedo.Enabled = false;
				}
				
				m_Saved = false;

				ResumeDrawing(pScrollWindow);
				pScrollWindow.Invalidate(true);
				return true;
			}
			return false;
			
		}
		#endregion
		#region View Methods

		#region General View Methods
		
		///Sets the state of the label to input mode which effectively makes it a print preview.
		///
		public void SetInputMode(bool InputMode)
		{
			PauseDrawing(pScrollWindow);
			
			m_InputMode = InputMode;
			if (m_CurrentLabel != null)
			{
				if (InputMode)
				{
					ClearSelection();
				}
				m_CurrentLabel.InputMode = InputMode;				
			}
			
			if (InputMode)
			{
				// Menu items are looked up by name on the top-level form. A missing menu or edit
				// menu is skipped quietly, but a missing item name would throw.
				MenuStrip ms = (MenuStrip)TopLevelControl.Controls["menuStrip1"];
				if (ms != null)
				{
					ToolStripMenuItem editMenu = (ToolStripMenuItem)ms.Items["editToolStripMenuItem"];
					if (editMenu != null)
					{
						editMenu.DropDownItems["cutToolStripMenuItem"].Enabled = false;
						editMenu.DropDownItems["copyToolStripMenuItem"].Enabled = false;
						editMenu.DropDownItems["pasteToolStripMenuItem"].Enabled = false;
					}
				}
				// In input mode, the edit actions are disabled here and also blocked in the key
				// and clipboard handlers by m_InputMode.
				statusBlink(Localizable.EditModeInstructions);
			}
			else
			{
				MenuStrip ms = (MenuStrip)TopLevelControl.Controls["menuStrip1"];
				if (ms != null)
				{
					ToolStripMenuItem editMenu = (ToolStripMenuItem)ms.Items["editToolStripMenuItem"];
					if (editMenu != null)
					{
						editMenu.DropDownItems["cutToolStripMenuItem"].Enabled = true;
						editMenu.DropDownItems["copyToolStripMenuItem"].Enabled = true;
						editMenu.DropDownItems["pasteToolStripMenuItem"].Enabled = true;
					}
				}
				if (UseClickDragAdd)
				{
					statusBlink(string.Format(CultureInfo.CurrentCulture, Localizable.DesignModeFormatted, Localizable.InstructionsDrag));	
				}
				else
				{
					statusBlink(string.Format(CultureInfo.CurrentCulture, Localizable.DesignModeFormatted, Localizable.InstructionsSelectClick));
				}
			}
			ResumeDrawing(pScrollWindow);
            pScrollWindow.Invalidate(true);
            
            if (m_CurrentLabel != null)
			 {
             	// Focus goes back to the label, so arrow keys and shortcuts reach ProcessCmdKey
             	// for it.
             	m_CurrentLabel.Focus();
			 }
		}
		
		#endregion
		
		#region Context Menu
		
		private void cmsLabel_Opening(object sender, CancelEventArgs e)
		{
			if (m_CurrentLabel != null)
			{
				Point pPoint = Cursor.Position;
				Point fPoint = m_CurrentLabel.PointToClient(Cursor.Position);
				
				//hide paste command if no items on clipboard
				if (m_ClipBoard.Count <= 0)
				{
					cmsLabel.Items["pasteToolStripMenuItem"].Visible = false;
				}
				else
				{
					cmsLabel.Items["pasteToolStripMenuItem"].Visible = true;
				}
				incrementToolStripMenuItem.Checked = m_CurrentLabel.AutoIncrement;
			}
		}
		
		#endregion
		#endregion
		#region Main Form Event Handlers
		private void frmLabelDesigner_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing asks to save only when there is undo history. A return of -1 from AskSave
			// cancels the close.
			if (m_Undo.Count > 0)
			{
				if (AskSave() == -1)
				{
					e.Cancel = true;
				}
			}
		}

		private void frmLabelDesigner_ClientSizeChanged(object sender, EventArgs e)
		{
			CenterLabel();
			RepositionDragToolboxItems();
		}
		#endregion
		#region ToolStrip Methods
		private void pasteToolStripButton_Click(object sender, EventArgs e)
		{
			EditMenuPasteControls();
		}

		private void copyToolStripButton_Click(object sender, EventArgs e)
		{
			CopyControls();
		}

		private void cutToolStripButton_Click(object sender, EventArgs e)
		{
			CutControls();
		}

		private void openToolStripButton_Click(object sender, EventArgs e)
		{
			Open();
		}


		#endregion

		#region ToolStrip Event Handlers
		private void tsbResize_Click(object sender, EventArgs e)
		{
			if (m_CurrentLabel != null)
			{
				changeLabelSizeToolStripMenuItem_Click(sender, e);
			}
			else
			{
				CreateNewLabel();
			}
		}

		private void tsbShapes_DropDownOpening(object sender, EventArgs e)
		{
			if (m_CurrentLabel != null)
			{
				cTransparentShape shape = null;
				foreach (Control c in m_CurrentLabel.SelectedControls)
				{
					if (c is cTransparentShape)
					{
						shape = (cTransparentShape)c;
						break;
					}
				}
				if (shape != null)
				{
					tsbShapes.DropDownItems.Clear();
					foreach (string s in shape.ShapeList)
					{
						tsbShapes.DropDownItems.Add(s);
					}
					// The shape's current form is disabled in the list, so picking it again is not
					// offered. CurrentShapeIndex must be within ShapeList.
					tsbShapes.DropDownItems[shape.CurrentShapeIndex].Enabled = false;
					m_ShapeDropDownSource = shape;
				}
			}
		}

		private void tsbShapes_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
		 	if (m_CurrentLabel != null && m_CurrentLabel.SelectedControls.Count > 0)
		    {
				SaveAction();
				foreach (Control c in m_CurrentLabel.SelectedControls)
				{
					if (c is cTransparentShape)
					{
						((cTransparentShape)c).CurrentShapeIndex = ((ToolStripDropDownButton)sender).DropDownItems.IndexOf(e.ClickedItem);
					}
				}
		    }
		}
		
		private void tsbShapes_DropDownClosed(object sender, EventArgs e)
		{
			pScrollWindow.Invalidate(true);
		}
		#endregion
		
		#region IconBox, CaseBox, General, and PictureBox Event Handlers
		void pScrollWindow_DragDrop(object sender, DragEventArgs e)
		{
			string[] files = (string[]) e.Data.GetData(DataFormats.FileDrop, false);
			int i = 0; //offset counter
			foreach (string file in files)
			{
				string upFile = file.ToUpperInvariant();
				string extension = System.IO.Path.GetExtension(upFile);

				// Dropping a label file opens it and stops processing. Any images dropped along
				// with it are ignored.
				if (extension == ".DLP" || extension == ".DLPX")
				{
					if (m_Undo.Count == 0 || AskSave() != -1)
					{
						Open(file);
					}
					break;
				}
				else if (m_CurrentLabel != null)
				{
					if (m_CurrentLabel.Bounds.Contains(m_CurrentLabel.PointToClient(new Point(e.X + m_CurrentLabel.Left, e.Y + m_CurrentLabel.Top))) && CheckImageExtension(upFile))
					{
						cPictureBox item = new cPictureBox();
						item.PrintImage = LoadImage(file);
						if (item.PrintImage != null)
						{
							SaveAction();
							
							m_CurrentLabel.Controls.Add(item);
							RegisterNewControlEventHandlers(item);
							
							// Each further image is offset diagonally by MIN_DRAGSIZE times its
							// index, so several dropped images do not stack exactly. The index
							// counts only images that loaded.
							item.Location = m_CurrentLabel.PointToClient(new Point(e.X + (i * MIN_DRAGSIZE), e.Y + (i * MIN_DRAGSIZE)));
							// The scaled location is taken from the unoffset drop point, so it
							// differs from the displayed location for every image after the first.
							item.SetScaledLocation(m_CurrentLabel.CumulativeScale, m_CurrentLabel.PointToClient(new Point(e.X, e.Y)));
							
							// The height is set from the image's aspect ratio and the item's
							// current width. For example, a 400x200 image at width 100 gives a
							// height of 50.
							float aspectR = ((float)item.PrintImage.Height /(float)item.PrintImage.Width);
							item.Height = Convert.ToInt32(item.Width * aspectR);
							item.SetScaledHeight(m_CurrentLabel.CumulativeScale, item.Height);
							
							item.BringToFront();
							i++;
						}
					}
				}

			}
            // The drop effect is reset to None, so the drag source never treats the files as
            // moved.
            e.Effect = DragDropEffects.None; 
		}

        private oblavia.SvgImage LoadImage(string fileName)
        {
           oblavia.SvgImage image = null;

            try
            {
                if (System.IO.File.Exists(fileName))
                {
					// Any load failure is caught and reported in the status bar. The method
					// returns null, which callers check before adding an item.
					image = new oblavia.SvgImage(fileName); 
                }
            }
            catch
            {
                 statusBlink(Localizable.UnknownImageType);
            }

            return image;
        }

		void statusBlink(string message)
		{
			tsslBlinkMessage.Text = message;
			// The status bar toggles between two colors on each message, so repeated identical
			// messages still show as new.
			if (ssStatusBar.BackColor != Color.LightBlue)
			{
				ssStatusBar.BackColor = Color.LightBlue;
			}
			else
			{
				ssStatusBar.BackColor = System.Drawing.Color.FromArgb(236, 233, 216); //default gray
			}
		}
		
		void pScrollWindow_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				// Retrieve the data from the drop and cast it to a string array w/the filename(s)
				string[] files = (string[]) e.Data.GetData(DataFormats.FileDrop, false);

				// Only the last file decides the effect. An acceptable file followed by an
				// unsupported one shows no-drop.
				foreach (string fileName in files)
				{
					string upFile = fileName.ToUpperInvariant();
					string extension = System.IO.Path.GetExtension(upFile);

					if (extension == ".DLP" || extension == ".DLPX")
					{
						e.Effect = DragDropEffects.All;
					}
					else if (m_CurrentLabel != null && CheckImageExtension(upFile))
					{
						e.Effect = DragDropEffects.All;
					}
					else
					{
						e.Effect = DragDropEffects.None; 
					}
				}
			}
		}

		private bool CheckImageExtension(string fileName)
		{
			switch (System.IO.Path.GetExtension(fileName).ToUpperInvariant())
			{
				case ".JPG":
				case ".JPEG":
				case ".PNG":
				case ".GIF":
				case ".WMF":
				case ".BMP":
				case ".TIF":
				case ".EMF":
				case ".SVG":
					return true;
				default:
					return false;
			}
		}
		
		#region CMS Methods
		
		#region Transparent
		private void PerformControlsAction(Action<Control> cmsAction)
		{
			if (m_CurrentLabel != null)
			{
				// An item chosen from a context menu takes priority over the selection and is
				// acted on alone. The selection box itself never counts as such a source.
				if (m_CmsControlsSource is iPrintableControl && m_CmsControlsSource != SelectedItemsBox)
				{
					SaveAction();
					cmsAction(m_CmsControlsSource);
				}
				else if (m_CurrentLabel.SelectedControls.Count > 0)
				{
					SaveAction();
					foreach (Control c in m_CurrentLabel.SelectedControls)
					{
						cmsAction(c);
					}
					CalculateSelectedItemsBoxBounds();
					enableControlOptions();
				}
				// The context source is cleared after each action, so later keyboard and toolbar
				// actions fall back to the selection.
				m_CmsControlsSource = null;
				pScrollWindow.Invalidate(true);
			}
		}
		
		private void ToggleTransparency(Control c)
		{
			((iPrintableControl)c).Transparent = !((iPrintableControl)c).Transparent;
		}
		
		private void transparentToolStripMenuItem_Click(object sender, EventArgs e)
		{
			PerformControlsAction(ToggleTransparency);
		}
		private void tsbTransparent_Click(object sender, EventArgs e)
		{
			PerformControlsAction(ToggleTransparency);
		}
		#endregion
		#region Negative
		private void ToggleNegative(Control c)
		{
			((iPrintableControl)c).Negative = !((iPrintableControl)c).Negative;
		}
		
		private void negativeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			PerformControlsAction(ToggleNegative);
		}
		#endregion
		
		
		#endregion
		

		#endregion
		
	}
}
