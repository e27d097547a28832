/*
 * Runs the label designer's mouse-driven rubber-band selection and drag-to-create flow, along with
 * the context menu for the controls on the label. A left press on the label or on one of its
 * children starts a DragBox in the label's client coordinates. Mouse moves resize that box and,
 * when a creation tool is chosen, create a new control once and then stretch it. Release does one
 * of three things, chosen by the shared flags m_DragSelect, m_DragSize and m_AttachedControl: it
 * selects the controls the box touches, drops a control at the press point, or keeps the stretched
 * control, and then resets those flags. The menu's Opening and SourceControlChanged events rebuild
 * item visibility and check states from the clicked control, or from every selected control when
 * the SelectedItemsBox is the source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Globalization;
using System.IO;
using System.Xml.Schema;
using System.Xml.Serialization;
using EditModule;
using System.Resources;
using System.Resources;

namespace EditModule
{
    public partial class frmLabelDesigner : Form
    {
        #region Label Selection Mouse Border Dragging

        /// <summary>Initiates dragging of the DragBox over the CurrentPortraitLabel</summary>
        private void HandleDragSelection(object sender, MouseEventArgs e)
        {
            // Nothing is started while m_InputMode is set or for any button other than the left,
            // so move and release find no drag flags raised in those cases.
            if (!m_InputMode && e.Button == MouseButtons.Left)
            {
                // The start point is always kept in m_CurrentLabel's client coordinates. A press
                // on a child is converted through screen coordinates: a press at (5,5) inside a
                // child located at (100,40) gives a start of (105,45).
                if (sender == m_CurrentLabel)
                {
                    // The box starts with zero size at the press point, and release relies on that
                    // zero size to tell a plain click from a real drag.
                    DragBox.Bounds = new Rectangle(e.Location, Size.Empty);
                    m_DragSelectionStart = e.Location;
                }
                else
                {
                    Point screenLocation = (sender as Control).PointToScreen(e.Location);
                    Point sendToClient = m_CurrentLabel.PointToClient(screenLocation);
                    DragBox.Bounds = new Rectangle(sendToClient, Size.Empty);
                    m_DragSelectionStart = sendToClient;
                }
                // DragBox is a child of the label only for the length of one drag and is removed
                // again on release.
                m_CurrentLabel.Controls.Add(DragBox);
                DragBox.BringToFront();
                Cursor = Cursors.Cross;
                // Picks the mode: the Select tool item means rubber-band selection, and any other
                // selected tool means m_DragSize, which draws a new control. If neither holds,
                // both flags stay false and release neither selects nor creates anything.
                if (m_lviSelect.Selected)
                {
                    m_DragSelect = true;
                }
                else if (lvControls.SelectedItems.Count != 0)
                {
                    Cursor = Cursors.Cross;
                    m_DragSize = true;
                }
            }
        }

        /// <summary>Handles the resizing of the DragBox and any new control being currently dragged</summary>
        private void HandleDragSelectMove(object sender, MouseEventArgs e)
        {
            // While the Barcode tool is active, moves are ignored entirely. The DragBox therefore
            // stays zero-sized, and release takes the click path, creating the barcode at the
            // press point at the size it starts with.
            if (lvControls.SelectedItems[0].Text != "Barcode")
            {
                // Holds the cursor position in label coordinates, converted the same way as in
                // HandleDragSelection when the event comes from a child control.
                Point adjustedPoint = e.Location;// defaults to parent location
                if (sender != m_CurrentLabel)
                {
                    Point screenLocation = (sender as Control).PointToScreen(e.Location);
                    Point resultPoint = m_CurrentLabel.PointToClient(screenLocation); // Set to bounds relative point
                    adjustedPoint = resultPoint;
                }

                // Captures the old box area before it changes. It is unioned with the new bounds
                // below so that one Invalidate repaints both the vacated area and the new area.
                Region invalRegion = new Region(DragBox.Bounds);
                int width, height;

                // width
                width = adjustedPoint.X - m_DragSelectionStart.X;

                // left
                if (width >= 0)
                {
                    // Properties are written only when they differ, which avoids extra layout and
                    // repainting on every mouse move.
                    if (DragBox.Width != width || DragBox.Left != m_DragSelectionStart.X)
                    {
                        DragBox.Left = m_DragSelectionStart.X;
                        DragBox.Width = width;
                    }
                }
                else if (width < 0)
                {
                    // Dragging left of the start moves Left to the cursor and stores the absolute
                    // distance as Width. For example, with a start X of 100 and a cursor X of 60,
                    // width is -40, which gives Left 60 and Width 40.
                    if (DragBox.Width != -width || DragBox.Left != e.X)
                    {
                        DragBox.Left = adjustedPoint.X;
                        DragBox.Width = -width;
                    }
                }

                // height
                height = adjustedPoint.Y - m_DragSelectionStart.Y;

                // top
                if (height >= 0 && DragBox.Height != height)
                {
                    // Dragging downward keeps the start as Top. The branch below mirrors the
                    // horizontal case for upward drags, so the box always has a non-negative size.
                    DragBox.Top = m_DragSelectionStart.Y;
                    DragBox.Height = height;
                }
                else if (height < 0)
                {
                    if (DragBox.Height != -height || DragBox.Top != e.Y)
                    {
                        DragBox.Top = adjustedPoint.Y;
                        DragBox.Height = -height;
                    }
                }

                /* Code to support dragging a new control*/
                invalRegion.Union(DragBox.Bounds);
                // Repaints the union of the old and new box areas on the label.
                m_CurrentLabel.Invalidate(invalRegion);

                // Live creation happens only in draw mode and only when UseClickDragAdd is off.
                // The rectangle is normalized from the two corner points, so a drag in any
                // direction gives a positive width and height.
                if (Cursor == Cursors.Cross && m_DragSize && !UseClickDragAdd)
                {
                    int x = Math.Min(adjustedPoint.X, m_DragSelectionStart.X);
                    int y = Math.Min(adjustedPoint.Y, m_DragSelectionStart.Y);
                    width = Math.Abs(adjustedPoint.X - m_DragSelectionStart.X);
                    height = Math.Abs(adjustedPoint.Y - m_DragSelectionStart.Y);

                    // A control is created only once, when the drag first exceeds MIN_DRAGSIZE in
                    // both directions. SaveAction records an undo state before the label changes.
                    // m_AttachedControl then holds the new control until release clears it.
                    if (width > MIN_DRAGSIZE && height > MIN_DRAGSIZE && m_AttachedControl == null)
                    {
                        SaveAction();
                        m_AttachedControl = CreateNewControl((DragTool.DragToolType)lvControls.SelectedItems[0].Tag, x, y, width, height);
                        m_CurrentLabel.Controls.Add(m_AttachedControl);
                        m_AttachedControl.BringToFront();
                        // The rubber band is raised again above the new control so it stays
                        // visible while the drag goes on.
                        DragBox.BringToFront();
                        m_CurrentLabel.Invalidate(m_AttachedControl.Bounds);
                    }
                    else if (m_AttachedControl != null)
                    {
                        // Later moves resize the attached control. The scaled setters keep the
                        // control's print geometry in step with its on-screen size by using the
                        // label's CumulativeScale, and both the old and new bounds are repainted.
                        Region invalid = new Region(m_AttachedControl.Bounds);
                        m_AttachedControl.Location = new Point(x, y);
                        m_AttachedControl.Size = new Size(width, height);
                        (m_AttachedControl as iPrintableControl).SetScaledLocation(m_CurrentLabel.CumulativeScale, m_AttachedControl.Location);
                        (m_AttachedControl as iPrintableControl).SetScaledWidth(m_CurrentLabel.CumulativeScale, m_AttachedControl.Width);
                        (m_AttachedControl as iPrintableControl).SetScaledHeight(m_CurrentLabel.CumulativeScale, m_AttachedControl.Height);
                        invalid.Union(m_AttachedControl.Bounds);
                        m_CurrentLabel.Invalidate(invalid);
                    }
                }
            }
        }
        
        /// <summary>Handles the dropping of the DragBox over the CurrentPortraitLabel</summary>
        private void HandleDragSelectionRelease(object sender, MouseEventArgs e)
        {
            // Collects every area that must be repainted once the release is handled, starting
            // with the box's last bounds.
            Region invalid = new Region();
            if (DragBox.Bounds != Rectangle.Empty)
            {
                invalid.Union(DragBox.Bounds);
            }

            // Everything below, including removing the box and clearing the flags, runs only for a
            // left release that is not in input mode with a current label.
            if (m_CurrentLabel != null && !m_InputMode && e.Button == MouseButtons.Left)
            {
                // Without exactly the Control modifier, the release replaces the current
                // selection. With Control held, the result adds to the selection or toggles it.
                if (ModifierKeys != Keys.Control)
                {
                    ClearSelection();
                }

                // A zero-sized box means the mouse never moved far enough to resize it, so the
                // release counts as a click.
                if (DragBox.Width == 0 && DragBox.Height == 0)
                {
                    if (m_DragSelect)
                    {  // pick the top most control.
                        // Takes the first child in Controls order whose bounds hit the point,
                        // which is the front of the z-order. A zero-size rectangle intersects only
                        // controls that contain the point strictly inside, so the DragBox itself
                        // never matches.
                        for (int i = 0; i < m_CurrentLabel.Controls.Count; i++)
                        {
                            Rectangle dragBounds = DragBox.Bounds;
                            if (dragBounds.IntersectsWith(m_CurrentLabel.Controls[i].Bounds))
                            {
                                SelectControl(m_CurrentLabel.Controls[i]);
                                break;
                            }
                        }
                        if (m_CurrentLabel.InputFocus != null && (object)m_CurrentLabel.InputFocus != m_CurrentLabel)
                        {
                            // InputFocus may not be on top in the Z-order, so it will not be found above, and thus must be added here as well.
                            SelectControl((Control)(object)m_CurrentLabel.InputFocus);
                        }
                    }
                    else if (m_AttachedControl == null && m_DragSize && lvControls.SelectedItems.Count != 0 && !UseClickDragAdd)
                    {
                        // A click with a creation tool places a new control at the press point.
                        // Passing 0 for width and height tells CreateNewControl to keep the
                        // control's own size. The undo state is saved first.
                        SaveAction();
                        Control labelEditingControl = CreateNewControl((DragTool.DragToolType)lvControls.SelectedItems[0].Tag, m_DragSelectionStart.X, m_DragSelectionStart.Y, 0, 0);
                        m_CurrentLabel.Controls.Add(labelEditingControl);
                        labelEditingControl.BringToFront();
                        SelectControl(labelEditingControl);
                    }
                }
                else
                {
                    // A real drag: in selection mode the box toggles each control it touches.
                    if (m_DragSelect)
                    {
                        // Changes are gathered first and applied after the loop, because a cPanel
                        // may be removed from m_CurrentLabel.Controls, and that collection is
                        // being enumerated here.
                        List<Control> needToAdd = new List<Control>();
                        List<Control> needToRemove = new List<Control>();

                        foreach (Control ctrl in m_CurrentLabel.Controls)
                        {
                            if (DragBox.Bounds.IntersectsWith(ctrl.Bounds))
                            {
                                // Touched controls that are not yet selected are added, except
                                // panels and plain text boxes matched by exact type. Touched
                                // controls that are already selected are deselected.
                                if (!m_CurrentLabel.SelectedControls.Contains(ctrl))
                                {
                                    // don't allow selection of panels or textboxes.
                                    if (ctrl.GetType() != typeof(cTransparentPanel) &&
                                        ctrl.GetType() != typeof(Panel) &&
                                        ctrl.GetType() != typeof(TextBox))
                                    {
                                        needToAdd.Add(ctrl);
                                    }
                                }
                                else
                                {
                                    needToRemove.Add(ctrl);
                                }
                            }
                        }
                        if (needToAdd.Count > 0)
                        {
                            SelectControls(needToAdd);
                        }

                        if (needToRemove.Count > 0)
                        {
                            foreach (Control ctrl in needToRemove)
                            {
                                m_CurrentLabel.SelectedControls.Remove(ctrl);
                                // A control whose exact type is cPanel is also taken off the label
                                // entirely when it is deselected.
                                if (ctrl.GetType() == typeof(cPanel))
                                {
                                    m_CurrentLabel.Controls.Remove(ctrl);
                                }
                            }

                            // Only removals recompute the selection box bounds here. Additions go
                            // through SelectControls.
                            CalculateSelectedItemsBoxBounds();
                        }
                    }
                    else if (m_DragSize && m_AttachedControl != null)
                    {
                        // In draw mode the control stretched during the drag becomes the
                        // selection.
                        SelectControl(m_AttachedControl);
                    }
                }

                // Unless the tool is locked, the palette falls back to the Select tool after every
                // release, so the next drag selects instead of creating.
                if (!m_ToolLocked)
                {
                    lvControls.SelectedItems.Clear();
                    m_lviSelect.Selected = true;
                }

                // Ends the rubber band by taking the DragBox off the label and emptying its
                // bounds.
                m_CurrentLabel.Controls.Remove(DragBox);

                DragBox.Bounds = Rectangle.Empty;
                m_DragSelect = m_DragSize = false;
                if (DragBox.Bounds != Rectangle.Empty)
                {
                    invalid.Union(DragBox.Bounds);
                }

                // Clears the ruler artifact bounds after each release, alongside the label repaint
                // below.
                ClearRulerArtifactBounds();

                m_CurrentLabel.Invalidate(invalid);
                // Clearing the attached control lets the next drag create a fresh one.
                m_AttachedControl = null;
                Cursor = Cursors.Default;
                // The last entry of SelectedControls becomes the dominant control. When nothing is
                // selected, DominantControl is left as it was.
                if (m_CurrentLabel.SelectedControls.Count > 0)
                {
                    m_CurrentLabel.DominantControl = m_CurrentLabel.SelectedControls[m_CurrentLabel.SelectedControls.Count - 1];
                }
            }
        }

        #endregion

        /// <summary>
        /// Maps a tool type to a new control. It returns null for unmatched types, and for Barcode
        /// when EnableBarcodes is off. A created control gets its event handlers and a font from
        /// m_Main.DefaultFont, 8 points for barcodes and m_DefaultFont's size otherwise. A width or
        /// height of 0 keeps the control's own dimension. The control is scaled with the label's
        /// CumulativeScale, and then (x, y) is applied and stored as its scaled location.
        /// </summary>
        private Control CreateNewControl(DragTool.DragToolType controlType, int x, int y, int width, int height )
        {
           Control c = null;

            switch (controlType)
            {
                case DragTool.DragToolType.TextLabel:
                    c = new cTransparentLabel();
                    break;
                case DragTool.DragToolType.Image:
                    c = new cPictureBox();
                    break;
                case DragTool.DragToolType.SelectionBox:
                    c = new cComboBox();
                    break;
                case DragTool.DragToolType.DatePicker:
                    c = new cDateTimePicker();
                    break;
                case DragTool.DragToolType.NumericUpDown:
                    c = new cNumericUpDown();
                    break;
                case DragTool.DragToolType.TextBox:
                    c = new cSwapTextBox();
                    break;
                case DragTool.DragToolType.Shape:
                    c = new cTransparentShape();
                    break;
                case DragTool.DragToolType.Polygon:
                    c = new cTransparentPolygon();
                    break;
                case DragTool.DragToolType.Barcode:
                    if (EnableBarcodes)
                    {
                        c = new cBarcode();
                    }
                    break;
            }
            if (c != null)
            {
                RegisterNewControlEventHandlers(c);


                // Other normal initialization
                (c as iPrintableControl).PrintFont = new Font(m_Main.DefaultFont,
                    (c is cBarcode) ? 8 : m_DefaultFont.Size);

                // Zero is the signal from the click path to leave the dimension as the control
                // created it. Otherwise the screen size and the scaled print size are both set.
                if (width != 0)
                {
                    c.Width = width;
                    (c as iPrintableControl).SetScaledWidth(m_CurrentLabel.CumulativeScale, width);
                }
                if (height != 0)
                {
                    c.Height = height;
                    (c as iPrintableControl).SetScaledHeight(m_CurrentLabel.CumulativeScale, height);
                }
                (c as iPrintableControl).ScaleControl(m_CurrentLabel.CumulativeScale);
                // The location is applied after ScaleControl and then recorded through
                // SetScaledLocation, so the final position is the requested (x, y).
                c.Location = new Point(x, y);
                (c as iPrintableControl).SetScaledLocation(m_CurrentLabel.CumulativeScale, c.Location);
            }

            return c;
        }

        /// <summary>
        /// Computes a tri-state check for a menu item. The result starts as Indeterminate. A single
        /// printable source that is not the selection box sets it from that control. A non-empty
        /// selection then overrides it: Checked or Unchecked if every selected control gives the
        /// same answer, and Indeterminate otherwise. For example, two transparent controls and one
        /// opaque control give Indeterminate.
        /// </summary>
        private CheckState DetermineCheckState(Predicate<iPrintableControl> checkStateTest)
        {
            CheckState result = CheckState.Indeterminate;
            if (m_CmsControlsSource is iPrintableControl && m_CmsControlsSource != SelectedItemsBox)
            {
                result = (checkStateTest(m_CmsControlsSource as iPrintableControl) ? CheckState.Checked : CheckState.Unchecked);
            }


            bool state;
            if (m_CurrentLabel.SelectedControls.Count > 0)
            {
                // The first selected control fixes the reference answer, and any selected control
                // that disagrees with it returns Indeterminate at once.
                state = checkStateTest(m_CurrentLabel.SelectedControls[0] as iPrintableControl);
                foreach (Control ctrl in m_CurrentLabel.SelectedControls)
                {
                    if (checkStateTest(ctrl as iPrintableControl) != state)
                    {
                        return CheckState.Indeterminate;
                    }
                }
                result = (state ? CheckState.Checked : CheckState.Unchecked);
            }
            return result;
        }

        #region ContextMenu

        /// <summary>
        /// Opening the menu rebuilds its items for whatever control it is shown on.
        /// </summary>
        private void cmsControls_Opening(object sender, CancelEventArgs e)
        {
            CheckCmsControls(sender);
        }

        /// <summary>
        /// Rebuilds again when the source control changes while the menu exists.
        /// </summary>
        private void cmsControls_SourceControlChanged(object sender, EventArgs e)
        {
            CheckCmsControls(sender);
        }

        /// <summary>
        /// Makes every item visible first, then hides or checks items according to the resolved
        /// source control. Layout is suspended during the rebuild and resumed only at the end of
        /// the method.
        /// </summary>
        private void CheckCmsControls( object sender )
        {
            cmsControls.SuspendLayout();
            foreach (ToolStripItem i in cmsControls.Items)
            {
                i.Visible = true;
            }

            {
                Control sourceControl = null;
                // A live SourceControl is used and also remembered in m_CmsControlsSource. When
                // the menu reports none, the remembered control is used instead. With neither, the
                // rebuild stops before any item is changed further.
                if (((ContextMenuStrip)sender).SourceControl != null)
                {
                    sourceControl = ((ContextMenuStrip)sender).SourceControl;
                    m_CmsControlsSource = cmsControls.SourceControl;
                }
                else if (m_CmsControlsSource != null)
                {
                    sourceControl = m_CmsControlsSource;
                }
                else
                {
                    Console.WriteLine("No appropriate Source Control found. Canceling cmsControls_Opening to avoid exceptions.");
                    return;
                }

                // Stays null unless the alignment submenu below finds a text control to describe.
                m_AlignmentDropDownSource = null;

                transparentToolStripMenuItem.Visible = true;
                // Transparent and Negative are offered for every source. Their check marks come
                // from the single control, or from agreement across the selection.
                transparentToolStripMenuItem.CheckState = DetermineCheckState((c) =>
                {
                    return c.Transparent;
                });

               
                negativeToolStripMenuItem.Visible = true;
                negativeToolStripMenuItem.CheckState = DetermineCheckState((c) =>
                {
                    return c.Negative;
                });

                // Type-specific items are shown only when the source, or every selected control
                // when the source is the selection box, is assignable to the type. Interfaces such
                // as iFlipable and iRotatable therefore match any implementing control.
                setImageToolStripMenuItem.Visible = IsSourceControlOfType(sourceControl, typeof(cPictureBox));
                flipHorizontallyToolStripMenuItem.Visible = IsSourceControlOfType(sourceControl, typeof(iFlipable));
                flipVerticallyToolStripMenuItem.Visible = IsSourceControlOfType(sourceControl, typeof(iFlipable));
                rotateToolStripMenuItem.Visible = IsSourceControlOfType(sourceControl, typeof(iRotatable));
                setTextToolStripMenuItem.Visible = IsSourceControlOfType(sourceControl, typeof(cTransparentLabel));
                setRangeToolStripMenuItem.Visible = IsSourceControlOfType(sourceControl, typeof(cNumericUpDown));
                setLineWidthToolStripMenuItem.Visible = IsSourceControlOfType(sourceControl, typeof(cTransparentShape));
                setPolygonSidesToolStripMenuItem.Visible = IsSourceControlOfType(sourceControl, typeof(cTransparentPolygon));
                if (EnableBarcodes)
                {
                    editBarcodeToolStripMenuItem.Visible = IsSourceControlOfType(sourceControl, typeof(cBarcode));

                    barcodeScalingToolStripMenuItem.Visible = IsSourceControlOfType(sourceControl, typeof(cBarcode));
                    barcodeScalingToolStripMenuItem.CheckState = DetermineCheckState((c) =>
                    {
                        return c is cBarcode && (c as cBarcode).Scaleable;
                    });

                    
                    barcodeAlignmentToolStripMenuItem.Visible = IsSourceControlOfType(sourceControl, typeof(cBarcode));
                    
                    // Each alignment item is checked separately. A control that is not a barcode
                    // counts as false, so a mixed selection shows Unchecked or Indeterminate.
                    barcodeCenterToolStripMenuItem.CheckState = DetermineCheckState((c) =>
                    {
                        if (c is cBarcode && ((c as cBarcode).AlignmentPosition == cBarcode.BarcodeAlignment.Center))
                        {
                            return true;
                        }
                        return false;
                    });

                    barcodeLeftToolStripMenuItem.CheckState = DetermineCheckState((c) =>
                    {
                        if (c is cBarcode && ((c as cBarcode).AlignmentPosition == cBarcode.BarcodeAlignment.Left))
                        {
                            return true;
                        }
                        return false;
                    });

                    barcodeRightToolStripMenuItem.CheckState = DetermineCheckState((c) =>
                    {
                        if (c is cBarcode && ((c as cBarcode).AlignmentPosition == cBarcode.BarcodeAlignment.Right))
                        {
                            return true;
                        }
                        return false;
                    });
                }


                textScalingToolStripMenuItem.Visible = IsSourceControlOfType(sourceControl, typeof(cTransparentLabelBase));
                textScalingToolStripMenuItem.CheckState = DetermineCheckState((c) =>
                {
                    return (c is cTransparentLabelBase && (c as cTransparentLabelBase).Scaleable);
                });

                multilineToolStripMenuItem.Visible = IsSourceControlOfType(sourceControl, typeof(cSwapTextBox));
                multilineToolStripMenuItem.CheckState = DetermineCheckState((c) =>
                {
                    return (c is cSwapTextBox && (c as cSwapTextBox).MultiLine);
                });

                incrementToolToolStripMenuItem.Visible = IsSourceControlOfType(sourceControl, typeof(iIncrementable));
                incrementToolToolStripMenuItem.CheckState = DetermineCheckState((c) =>
                {
                    return c is iIncrementable && (c as iIncrementable).AutoIncrement;
                });

                {
                    // The caption of the list-editing item follows the single context source, or
                    // else the first selected control. If that control is not iIncrementable, or
                    // is none of the three listed types, the caption keeps its previous text.
                    iIncrementable currentIncrementable = null;
                    if (m_CmsControlsSource is iPrintableControl && m_CmsControlsSource != SelectedItemsBox)
                    {
                        currentIncrementable = m_CmsControlsSource as iIncrementable;
                    }
                    else if (m_CurrentLabel.SelectedControls.Count > 0)
                    {
                        currentIncrementable = m_CurrentLabel.SelectedControls[0] as iIncrementable;
                    }
                     
                    if (currentIncrementable != null)
                    {
                        if (currentIncrementable is cComboBox)
                        {
                            editDropDownItemsToolStripMenuItem.Text = Localizable.EditSelectionBoxItemList;
                        }
                        else if (currentIncrementable is cTransparentLabel)
                        {
                            editDropDownItemsToolStripMenuItem.Text = Localizable.EditTextLabelItemList;
                        }
                        else if (currentIncrementable is cSwapTextBox)
                        {
                            editDropDownItemsToolStripMenuItem.Text = Localizable.EditTextBoxItemList;
                        }
                    }

                    // The list-editing item stays visible only when every relevant control is
                    // iIncrementable and is neither a cNumericUpDown nor a cBarcode.
                    editDropDownItemsToolStripMenuItem.Visible = TestSourceControl(sourceControl, (c) =>
                    {
                        return typeof(iIncrementable).IsAssignableFrom(c.GetType()) &&
                        !(c is cNumericUpDown) && !(c is cBarcode);
                    });

                    {
                        // The shapes submenu uses exact type matches, so a subclass of either
                        // shape type does not qualify. For the selection box, the shape list is
                        // read from the first selected control.
                        if (IsSourceControlOfTypeStrict(sourceControl, typeof(cTransparentShape)) ||
                            IsSourceControlOfTypeStrict(sourceControl, typeof(cTransparentPolygon)))
                        {
                            shapesToolStripMenuItem.Visible = true;

                            cTransparentShape cTs = null;
                            if (sourceControl == SelectedItemsBox)
                            {
                                cTs = m_CurrentLabel.SelectedControls[0] as cTransparentShape;
                            }
                            else if (sourceControl is cTransparentShape)
                            {
                                cTs = sourceControl as cTransparentShape;
                            }

                            // The submenu is emptied before it is refilled so entries do not pile
                            // up over repeated openings.
                            shapesToolStripMenuItem.DropDownItems.Clear();
                            foreach (string shapeName in cTs.ShapeList)
                            {
                                shapesToolStripMenuItem.DropDownItems.Add(shapeName);
                            }
                        }
                        else
                        {
                            shapesToolStripMenuItem.Visible = false;
                        }

                        {
                            
                            {

                                // disappearContextMenuItem hides the alignment item and returns
                                // false unless a cSwapTextBox (or subclass) is involved. The text
                                // control the submenu describes is then taken from the source,
                                // from a single selection, or from the second of two selected
                                // controls when the first is a cPanel and the source is a
                                // cTransparentPanel.
                                if (disappearContextMenuItem("alignmentToolStripMenuItem", typeof(cSwapTextBox), (ContextMenuStrip)sender))
                                {
                                    cTransparentLabelBase sourceAlignmentControl = null;
                                    alignmentToolStripMenuItem.Visible = true;

                                    if (sourceControl is cTransparentLabelBase)
                                    {
                                        sourceAlignmentControl = (cTransparentLabelBase)sourceControl;
                                    }
                                    else if (m_CurrentLabel.SelectedControls.Count == 1)
                                    {
                                        sourceAlignmentControl = (cTransparentLabelBase)m_CurrentLabel.SelectedControls[0];
                                    }
                                    else if (m_CurrentLabel.SelectedControls.Count == 2 && sourceControl is cTransparentPanel && m_CurrentLabel.SelectedControls[0] is cPanel)
                                    {
                                        sourceAlignmentControl = (cTransparentLabelBase)m_CurrentLabel.SelectedControls[1];
                                    }
                                    else
                                    {
                                        alignmentToolStripMenuItem.Visible = false;
                                    }

                                    if(sourceAlignmentControl != null )
                                    {
                                        // All three choices are re-enabled, and then the one
                                        // matching the current alignment is disabled. Index 0 is
                                        // Near, 1 is Center and 2 is Far, so a centred control
                                        // cannot pick Center again.
                                        ToolStripMenuItem tsmi = (ToolStripMenuItem)((ContextMenuStrip)sender).Items["alignmentToolStripMenuItem"];
                                        foreach (ToolStripItem tsi in tsmi.DropDownItems)
                                        {
                                            tsi.Enabled = true;
                                        }
                                        switch (sourceAlignmentControl.Alignment)
                                        {
                                            case StringAlignment.Near:
                                                tsmi.DropDownItems[0].Enabled = false;
                                                break;
                                            case StringAlignment.Center:
                                                tsmi.DropDownItems[1].Enabled = false;
                                                break;
                                            case StringAlignment.Far:
                                                tsmi.DropDownItems[2].Enabled = false;
                                                break;
                                        }
                                        // Records which control the alignment submenu reflects. It
                                        // stays null when the submenu is hidden.
                                        m_AlignmentDropDownSource = sourceAlignmentControl;
                                    }
                                }

                                
                                // Set Location is offered for a single iIncrementable source, or
                                // through the selection box when exactly one control is selected.
                                if (m_CmsControlsSource is iIncrementable || (m_CmsControlsSource == SelectedItemsBox && m_CurrentLabel.SelectedControls.Count == 1))
                                {
                                    setLocationToolStripMenuItem.Visible = true;
                                }
                                else
                                {
                                    setLocationToolStripMenuItem.Visible = false;
                                }

                                cmsControls.ResumeLayout();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies a predicate to the source. For the selection box, every selected control must
        /// pass, and an empty selection passes. For a single iPrintableControl, that control alone
        /// is tested. Any other control fails.
        /// </summary>
        private bool TestSourceControl(Control sourceControl, Predicate<Control> testMethod)
        {

            bool result = true;
            if (sourceControl == SelectedItemsBox)
            {
                foreach (Control ctrl in m_CurrentLabel.SelectedControls)
                {
                    if (!testMethod(ctrl))
                    {
                        result = false;
                        break;
                    }
                }
            }
            else if (sourceControl is iPrintableControl)
            {
                if (!testMethod(sourceControl))
                {
                    result = false;
                }
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Assignability check with the same source rules as TestSourceControl. The type may be a
        /// class or an interface, and subclasses match. An empty selection seen through the
        /// selection box gives true.
        /// </summary>
        private bool IsSourceControlOfType(Control control, Type type)
        {
            bool result = true;
            if (control == SelectedItemsBox)
            {
                foreach (Control ctrl in m_CurrentLabel.SelectedControls)
                {
                    if (!(type.IsAssignableFrom(ctrl.GetType())))
                    {
                        result = false;
                        break;
                    }
                }
            }
            else if (control is iPrintableControl)
            {
                if (!type.IsAssignableFrom(control.GetType()))
                {
                    result = false;
                }
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Like IsSourceControlOfType, but each control's runtime type must equal the given type
        /// exactly, so a subclass of it gives false.
        /// </summary>
        private bool IsSourceControlOfTypeStrict(Control control, Type type)
        {
            bool result = true;
            if (control == SelectedItemsBox)
            {
                foreach (Control ctrl in m_CurrentLabel.SelectedControls)
                {
                    if (type != ctrl.GetType())
                    {
                        result = false;
                        break;
                    }
                }
            }
            else if (control is iPrintableControl)
            {
                if (type != control.GetType())
                {
                    result = false;
                }
            }
            else
            {
                result = false;
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Decides whether a named item stays. If the source is not an exact cTransparentPanel, the
        /// item stays only when the source is assignable to controlType. If the source is a panel
        /// or null, the item stays when at least one selected control matches. A hidden item
        /// returns false, and an item that stays returns true without changing its visibility.
        /// </summary>
        private bool disappearContextMenuItem(string name, Type controlType, ContextMenuStrip sender)
        {
            Control sourceControl = sender.SourceControl;

            bool test = true;

            if (sourceControl != null)
            {
                // The panel test compares exact types, so a subclass of cTransparentPanel goes
                // through the single-control path.
                test = (sourceControl.GetType() == typeof(cTransparentPanel));
            }

            if (!test)
            {
                // Not a panel
                if (sourceControl.GetType() != controlType &&
                    !sourceControl.GetType().IsSubclassOf(controlType) &&
                    !controlType.IsAssignableFrom(sourceControl.GetType()))
                {
                    sender.Items[name].Visible = false;
                }
                else
                {
                    return true;
                }
            }
            else if (test)
            {
                // A panel
                if (m_CurrentLabel.SelectedControls.Find((c)=>
                 {
                     return (c.GetType() == controlType |
                    c.GetType().IsSubclassOf(controlType) |
                    controlType.IsAssignableFrom(c.GetType()));
                 }) == null)
                {
                    sender.Items[name].Visible = false;
                }
                else
                {
                    return true;
                }
            }
            
            return false;
        }

        /// <summary>
        /// Strict form of disappearContextMenuItem. For a panel or null source, the item stays only
        /// when no selected control differs from controlType by exact type, which includes an empty
        /// selection. The item is found by name among the top-level items only.
        /// </summary>
        private bool disappearContextMenuItemStrict(string name, Type controlType, ContextMenuStrip sender)
        {
            Control sourceControl = sender.SourceControl;
            bool test = true;

            if (sourceControl != null)
            {
                test = (sourceControl.GetType() == typeof(cTransparentPanel));
            }

            if (!test)
            {
                // Not a panel
                if (sourceControl.GetType() != controlType)
                {
                    sender.Items.Find(name, false)[0].Visible = false;
                }
                else
                {
                    return true;
                }
            }
            else if (test)
            {
                // A panel
                if (m_CurrentLabel.SelectedControls.Find((c)=>
                {
                    return (c.GetType() != controlType);
                }) != null)
                {
                    sender.Items.Find(name, false)[0].Visible = false;
                }
                else
                {
                    return true;
                }
            }

            return false;

        }

        /// <summary>
        /// Loads a background image chosen by the user. The undo state is saved before assignment,
        /// so a file that Image.FromFile cannot read is rolled back with Undo, and a message then
        /// lists the supported extensions. The label is repainted even when the dialog is
        /// cancelled.
        /// </summary>
        private void setBackgroundToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_CurrentLabel != null)
            {
                OpenFileDialog f = new OpenFileDialog();
                if (f.ShowDialog() == DialogResult.OK)
                {
                    ContextMenuStrip owner = (ContextMenuStrip)((ToolStripMenuItem)sender).Owner.TopLevelControl;

                    if (File.Exists(f.FileName))
                    {
                        SaveAction();
                        try
                        {
                            m_CurrentLabel.EditingSurfaceBackgroundImage = Image.FromFile(f.FileName);
                        }
                        catch
                        {
                            Undo();
                            MessageBox.Show(string.Format(CultureInfo.CurrentCulture, Localizable.NotAnImageFormatted, f.FileName, oblavia.ImageFormatFilters.Extensions));
                        }
                    }
                }
                m_CurrentLabel.Invalidate();
            }
        }

        /// <summary>
        /// Removes the background after saving an undo state, and repaints the whole scroll window
        /// with its children.
        /// </summary>
        private void clearBackgroundToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_CurrentLabel != null)
            {
                SaveAction();
                m_CurrentLabel.EditingSurfaceBackgroundImage = null;
                pScrollWindow.Invalidate(true);
            }
        }

        /// <summary>
        /// Shows the size dialog prefilled with the current print size and ruler unit. An undo
        /// state is saved only if a positive new value actually differs, and non-positive values
        /// leave that dimension unchanged. The rulers are reconfigured from the dialog values
        /// either way.
        /// </summary>
        private void changeLabelSizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_CurrentLabel != null)
            {
                frmChangeLabelSizeDLG f = new frmChangeLabelSizeDLG();
                f.NewHeight = m_CurrentLabel.PrintHeight;
                f.NewWidth = m_CurrentLabel.PrintWidth;
                f.NewUnit = rlrTop.RulerUnit.Name;
                f.ShowDialog();

                if (f.DialogResult == DialogResult.OK)
                {
                    if ((f.NewWidth > 0 && f.NewWidth != m_CurrentLabel.PrintWidth)
                        || (f.NewHeight > 0 && m_CurrentLabel.PrintHeight != f.NewHeight))
                    {
                        SaveAction();
                    }

                    if (f.NewWidth > 0 && f.NewWidth != m_CurrentLabel.PrintWidth)
                    {
                        m_CurrentLabel.PrintWidth = f.NewWidth;
                    }

                    if (f.NewHeight > 0 && m_CurrentLabel.PrintHeight != f.NewHeight)
                    {
                        m_CurrentLabel.PrintHeight = f.NewHeight;
                    }

                    ConfigureRulers(f.NewWidth, f.NewHeight, f.NewUnit);

                    // The selection is copied, cleared, and restored after rescaling and centring,
                    // so the selection box is rebuilt around the controls' new positions.
                    List<Control> temp = new List<Control>();
                    temp.AddRange(m_CurrentLabel.SelectedControls);
                    ClearSelection();

                    m_CurrentLabel.ScaleLabel(m_CurrentLabel.CumulativeScale);
                    CenterLabel();

                    foreach (Control ctrl in m_CurrentLabel.Controls)
                    {
                        // A control whose left edge now lies past the label's width gets X = label
                        // actual width + 200 - control width. For example, a label actual width of
                        // 400 and a control width of 50 give X 550. The control is then rescaled.
                        if (ctrl.Left > m_CurrentLabel.Width)
                        {
                            Rectangle oldRect = m_CurrentLabel.ActualPosition;
                            Rectangle newRect = new Rectangle(oldRect.Width + 200 - (ctrl as iPrintableControl).ActualPosition.Width, (ctrl as iPrintableControl).ActualPosition.Y, (ctrl as iPrintableControl).ActualPosition.Width, (ctrl as iPrintableControl).ActualPosition.Height);
                            (ctrl as iPrintableControl).ActualPosition = newRect;
                            (ctrl as iPrintableControl).ScaleControl(m_CurrentLabel.CumulativeScale);
                        }
                        // Vertical counterpart: a control below the label's height gets Y = label
                        // actual height + 200 - control height, keeping its X, width and height.
                        if (ctrl.Top > m_CurrentLabel.Height)
                        {
                            Rectangle oldRect = (ctrl as iPrintableControl).ActualPosition;
                            Rectangle newRect = new Rectangle(oldRect.X, m_CurrentLabel.ActualPosition.Height + 200 - (ctrl as iPrintableControl).ActualPosition.Height, (ctrl as iPrintableControl).ActualPosition.Width, (ctrl as iPrintableControl).ActualPosition.Height);
                            (ctrl as iPrintableControl).ActualPosition = newRect;
                            (ctrl as iPrintableControl).ScaleControl(m_CurrentLabel.CumulativeScale);
                        }

                    }
                    SelectControls(temp);
                }
                // The dialog is shown modally and disposed only after its values have been read.
                f.Dispose();
            }
        }

        /// <summary>
        /// m_ResizeBorder records whether the pointer is inside the selection box.
        /// </summary>
        private void SelectedItemsBox_Enter(object sender, EventArgs e)
        {
            m_ResizeBorder = true;
        }

        /// <summary>
        /// Leaving the box resets the flag and the cursor, so no resize shape stays visible outside
        /// it.
        /// </summary>
        private void SelectedItemsBox_Leave(object sender, EventArgs e)
        {
            m_ResizeBorder = false;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Acts only when the cursor is not the default one. It takes a temporary undo snapshot,
        /// updates the ruler artifact bounds, and records the press point from which the change is
        /// tracked, with m_ResizeChangeMade cleared first.
        /// </summary>
        private void SelectedItemsBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (Cursor != Cursors.Default && e.Button == MouseButtons.Left)
            {
                SaveTempAction();

                UpdateRulerArtifactBounds();

                // Start tracking any changes.
                m_ResizeChangeMade = false;
                m_ResizeControlClickPoint.X = e.X;
                m_ResizeControlClickPoint.Y = e.Y;
            }
        }

        /// <summary>
        /// A Hand-cursor click passes through the selection box to the control under it. The point
        /// is moved from box coordinates to label coordinates: a click at (10,5) in a box at
        /// (120,80) becomes (130,85).
        /// </summary>
        private void SelectedItemsBox_MouseClick(object sender, MouseEventArgs e)
        {
            if (Cursor == Cursors.Hand && (e.Button == MouseButtons.Left))
            {
                bool needsReselection = false;
                Point mousePoint = e.Location;
                // If in edge mode, we were enabled transparent, so use this as a way to grab the child.
                mousePoint.Offset(SelectedItemsBox.Location);
                foreach (Control ctrl in m_CurrentLabel.Controls)
                {
                    // Panels are skipped by exact type. The first unselected control hit becomes
                    // the selection, or is added to it with Ctrl, and the loop stops there.
                    if (ctrl.Bounds.Contains(mousePoint) && ctrl.GetType() != typeof(cPanel) && ctrl.GetType() != typeof(cTransparentPanel))
                    {
                        if (!m_CurrentLabel.SelectedControls.Contains(ctrl))
                        {
                            if (ModifierKeys != Keys.Control)
                            {
                                ClearSelection();
                            }
                            SelectControl(ctrl);
                            break;
                        }
                        else
                        {
                            // A hit on an already selected control marks the box for
                            // recalculation. With Ctrl held, that control is deselected.
                            needsReselection = true;

                            if (ModifierKeys == Keys.Control)
                            {
                                m_CurrentLabel.SelectedControls.Remove(ctrl);

                            }
                            if (ctrl.GetType() == typeof(cPanel))
                            {
                                m_CurrentLabel.Controls.Remove(ctrl);
                            }
                            // If the dominant control was hit and the selection is not empty, the
                            // last selected control becomes dominant. The dominant control is
                            // cleared when nothing, or only a cPanel, remains selected.
                            if (ctrl == m_CurrentLabel.DominantControl && m_CurrentLabel.SelectedControls.Count > 0)
                            {
                                m_CurrentLabel.DominantControl = m_CurrentLabel.SelectedControls[m_CurrentLabel.SelectedControls.Count - 1];
                            }
                            if (m_CurrentLabel.SelectedControls.Count == 0 || (m_CurrentLabel.SelectedControls.Count == 1 && m_CurrentLabel.SelectedControls[0] is cPanel))
                            {
                                m_CurrentLabel.DominantControl = null;
                            }
                        }
                    }
                }
                // The selection box bounds are recalculated only when an already selected control
                // was hit.
                if (needsReselection)
                {
                    CalculateSelectedItemsBoxBounds();
                }

                // Repaints the label together with its children to show the new selection.
                m_CurrentLabel.Invalidate(true);
            }
        }
    }
}
