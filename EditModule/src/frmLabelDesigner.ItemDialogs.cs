/*
 * Event handlers of the label designer form open editing dialogs for the selected label items:
 * numeric up-down ranges, position and size, drop-down item lists, line width, shape choice and
 * barcode contents. They also center selections on the label, set up the rulers and suspend
 * repainting. Most handlers first choose a target, either the control the context menu was opened
 * on (m_CmsControlsSource) or m_CurrentLabel.SelectedControls. They prefill a dialog from it and,
 * on OK, call SaveAction before changing anything so the change can be undone. Afterwards they
 * rescale the changed items with m_CurrentLabel.CumulativeScale and invalidate pScrollWindow to
 * repaint. PauseDrawing and ResumeDrawing share a per-handle counter in m_PausedHandles and must
 * be called in matching pairs.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Schema;


using RulerUI;

using TECIT.TBarCode;

using oblavia;

using MessageBox = System.Windows.Forms.MessageBox;
using ComboBox = System.Windows.Forms.ComboBox;

using System.Xml.Linq;

#endregion

namespace EditModule {
    /// <summary>
    ///     Form that displays the Label Designer.
    /// </summary>
    public partial class frmLabelDesigner : Form {
        #region Public Members

        /// <summary>
        /// Toolbar handler that edits Max, Min and increment of every selected cNumericUpDown at
        /// once. Nothing happens when no label is open or nothing is selected.
        /// </summary>
        private void tsbNUDRange_Click(object sender, EventArgs e) {
            if (m_CurrentLabel != null && m_CurrentLabel.SelectedControls.Count > 0) {
                frmNumericUpDownRangeDLG dlg = new frmNumericUpDownRangeDLG();
                foreach (Control control in m_CurrentLabel.SelectedControls) {
                    // The type test is an exact GetType match, so subclasses of cNumericUpDown are
                    // neither used for prefilling nor changed. The loop stops at the first match,
                    // so the dialog shows the values of the first numeric control in selection
                    // order.
                    if (control.GetType() == typeof(cNumericUpDown)) {
                        dlg.Max = ((cNumericUpDown)control).Max.ToString(System.Globalization.CultureInfo.CurrentCulture);
                        dlg.Min = ((cNumericUpDown)control).Min.ToString(System.Globalization.CultureInfo.CurrentCulture);
                        dlg.Increment = ((cNumericUpDown)control).IncrementAmmount.ToString(System.Globalization.CultureInfo.CurrentCulture);
                        break;
                    }
                }
                // If the dialog is cancelled, no undo entry is saved and no control is changed,
                // but the dialog is still disposed below.
                if (dlg.ShowDialog(this) == DialogResult.OK) {
                    SaveAction();
                    // Every selected control is copied into this list, not only the numeric ones,
                    // so the whole selection can be restored after ClearSelection.
                    List<Control> changedControls = new List<Control>();
                    foreach (Control control in m_CurrentLabel.SelectedControls) {
                        changedControls.Add(control);
                        // Values are parsed with the current culture, the same culture used to
                        // format them for the dialog. The increment is stored as its absolute
                        // value, so an entered "-0.5" becomes 0.5.
                        if (control.GetType() == typeof(cNumericUpDown)) {
                            ((cNumericUpDown)control).Max = decimal.Parse(dlg.Max, System.Globalization.CultureInfo.CurrentCulture);
                            ((cNumericUpDown)control).Min = decimal.Parse(dlg.Min, System.Globalization.CultureInfo.CurrentCulture);
                            ((cNumericUpDown)control).IncrementAmmount = Math.Abs(decimal.Parse(dlg.Increment, System.Globalization.CultureInfo.CurrentCulture));
                            ((iPrintableControl)control).ScaleControl(m_CurrentLabel.CumulativeScale);
                        }
                    }
                    // Clearing and then reselecting the saved list recomputes the selection for
                    // the rescaled controls.
                    ClearSelection();
                    SelectControls(changedControls);
                    pScrollWindow.Invalidate(true);
                }
                // The dialog is disposed whether or not OK was pressed.
                dlg.Dispose();
            }
        }

        /// <summary>
        /// Context-menu handler that sets the exact position and size of one control. If the menu
        /// was opened on the selection panel, it uses the single selected control, or the second
        /// one when two are selected. Otherwise it uses the control the menu was opened on.
        /// </summary>
        private void setPositionToolStripMenuItem_Click(object sender, EventArgs e) {
            frmSetPositionDLG dlg = new frmSetPositionDLG();
            Control ctrl;
            Control source = m_CmsControlsSource;
            // A cTransparentPanel source means the menu was opened on the selection panel rather
            // than on an item. The exact type check excludes subclasses.
            if (source.GetType() == typeof(cTransparentPanel)) {
                if (m_CurrentLabel.SelectedControls.Count == 1) {
                    ctrl = m_CurrentLabel.SelectedControls[0];
                    dlg.NewUnit = rlrTop.RulerUnit.Name;
                    // The dialog shows coordinates reduced by 200, and the OK branch adds 200
                    // back. For example, ActualPosition.X 250 shows as 50, and entering 60 sets X
                    // to 260. Width and height pass through unchanged. CanResizeHeight and
                    // CanResizeWidth tell the dialog which size fields may be edited.
                    dlg.NewX = ((iPrintableControl)m_CurrentLabel.SelectedControls[0]).ActualPosition.X - 200;
                    dlg.NewY = ((iPrintableControl)m_CurrentLabel.SelectedControls[0]).ActualPosition.Y - 200;
                    dlg.NewWidth = ((iPrintableControl)m_CurrentLabel.SelectedControls[0]).ActualPosition.Width;
                    dlg.NewHeight = ((iPrintableControl)m_CurrentLabel.SelectedControls[0]).ActualPosition.Height;
                    dlg.SetHeight = ((iPrintableControl)m_CurrentLabel.SelectedControls[0]).CanResizeHeight;
                    dlg.SetWidth = ((iPrintableControl)m_CurrentLabel.SelectedControls[0]).CanResizeWidth;
                } else if (m_CurrentLabel.SelectedControls.Count == 2) {
                    // With two controls selected, the one at index 1 is the one edited; the
                    // control at index 0 is left alone.
                    ctrl = m_CurrentLabel.SelectedControls[1];
                    dlg.NewUnit = rlrTop.RulerUnit.Name;
                    dlg.NewX = ((iPrintableControl)m_CurrentLabel.SelectedControls[1]).ActualPosition.X - 200;
                    dlg.NewY = ((iPrintableControl)m_CurrentLabel.SelectedControls[1]).ActualPosition.Y - 200;
                    dlg.NewWidth = ((iPrintableControl)m_CurrentLabel.SelectedControls[1]).ActualPosition.Width;
                    dlg.NewHeight = ((iPrintableControl)m_CurrentLabel.SelectedControls[1]).ActualPosition.Height;
                    dlg.SetHeight = ((iPrintableControl)m_CurrentLabel.SelectedControls[1]).CanResizeHeight;
                    dlg.SetWidth = ((iPrintableControl)m_CurrentLabel.SelectedControls[1]).CanResizeWidth;
                } else {
                    // With zero or more than two selected controls the dialog is still shown, but
                    // the ctrl != null check below makes OK do nothing.
                    ctrl = null;
                }
            } else {
                // The menu was opened on an item, so that item is edited whatever the selection
                // holds.
                ctrl = source;
                dlg.NewUnit = rlrTop.RulerUnit.Name;
                dlg.NewX = ((iPrintableControl)source).ActualPosition.X - 200;
                dlg.NewY = ((iPrintableControl)source).ActualPosition.Y - 200;
                dlg.NewWidth = ((iPrintableControl)source).ActualPosition.Width;
                dlg.NewHeight = ((iPrintableControl)source).ActualPosition.Height;
                dlg.SetHeight = ((iPrintableControl)source).CanResizeHeight;
                dlg.SetWidth = ((iPrintableControl)source).CanResizeWidth;
            }

            dlg.ShowDialog();
            // SaveAction runs only when a change will really be applied, so a cancel or a null
            // target adds no undo entry.
            if (dlg.DialogResult == DialogResult.OK && ctrl != null) {
                SaveAction();
                ClearSelection();
                // Adding 200 back reverses the offset applied when the dialog was filled.
                Rectangle positionRect = new Rectangle(
                    dlg.NewX + 200,
                    dlg.NewY + 200,
                    dlg.NewWidth,
                    dlg.NewHeight
                    );
                ((iPrintableControl)ctrl).ActualPosition = positionRect;
                ((iPrintableControl)ctrl).ScaleControl(m_CurrentLabel.CumulativeScale);
                // The edited control becomes the only selection, even if two controls were
                // selected before.
                SelectControl(ctrl);
            }
            // The repaint also runs on cancel.
            pScrollWindow.Invalidate(true);
            dlg.Dispose();
        }

        /// <summary>
        ///     Sets the location and size of the selected control.
        /// </summary>
        private void tsbSetLocationSize_Click(object sender, EventArgs e) {
            // Toolbar version of the position dialog, driven only by the selection. The dialog
            // opens only when one or two controls are selected; with two, the second one is
            // edited, as in the context-menu version.
            Control ctrl;
            frmSetPositionDLG dlg = new frmSetPositionDLG();
            if (m_CurrentLabel.SelectedControls.Count > 0 && m_CurrentLabel.SelectedControls.Count <= 2) {
                if (m_CurrentLabel.SelectedControls.Count == 1) {
                    ctrl = m_CurrentLabel.SelectedControls[0];
                    dlg.NewUnit = rlrTop.RulerUnit.Name;
                    dlg.NewX = ((iPrintableControl)m_CurrentLabel.SelectedControls[0]).ActualPosition.X - 200;
                    dlg.NewY = ((iPrintableControl)m_CurrentLabel.SelectedControls[0]).ActualPosition.Y - 200;
                    dlg.NewWidth = ((iPrintableControl)m_CurrentLabel.SelectedControls[0]).ActualPosition.Width;
                    dlg.NewHeight = ((iPrintableControl)m_CurrentLabel.SelectedControls[0]).ActualPosition.Height;
                    dlg.SetHeight = ((iPrintableControl)m_CurrentLabel.SelectedControls[0]).CanResizeHeight;
                    dlg.SetWidth = ((iPrintableControl)m_CurrentLabel.SelectedControls[0]).CanResizeWidth;
                } else if (m_CurrentLabel.SelectedControls.Count == 2) {
                    ctrl = m_CurrentLabel.SelectedControls[1];
                    dlg.NewUnit = rlrTop.RulerUnit.Name;
                    dlg.NewX = ((iPrintableControl)m_CurrentLabel.SelectedControls[1]).ActualPosition.X - 200;
                    dlg.NewY = ((iPrintableControl)m_CurrentLabel.SelectedControls[1]).ActualPosition.Y - 200;
                    dlg.NewWidth = ((iPrintableControl)m_CurrentLabel.SelectedControls[1]).ActualPosition.Width;
                    dlg.NewHeight = ((iPrintableControl)m_CurrentLabel.SelectedControls[1]).ActualPosition.Height;
                    dlg.SetHeight = ((iPrintableControl)m_CurrentLabel.SelectedControls[1]).CanResizeHeight;
                    dlg.SetWidth = ((iPrintableControl)m_CurrentLabel.SelectedControls[1]).CanResizeWidth;
                } else {
                    ctrl = null;
                }
                // Within the 1-or-2 range guard, ctrl is always assigned by one of the first two
                // branches before the dialog is shown.
                dlg.ShowDialog();
                if (dlg.DialogResult == DialogResult.OK) {
                    SaveAction();
                    ClearSelection();
                    Rectangle positionRect = new Rectangle(
                        dlg.NewX + 200,
                        dlg.NewY + 200,
                        dlg.NewWidth,
                        dlg.NewHeight
                        );
                    ((iPrintableControl)ctrl).ActualPosition = positionRect;
                    ((iPrintableControl)ctrl).ScaleControl(m_CurrentLabel.CumulativeScale);
                    SelectControl(ctrl);
                }
                pScrollWindow.Invalidate(true);
                dlg.Dispose();
            }
        }

        /// <summary>
        ///     Edits the records of the selected Dropdown object.
        /// </summary>
        private void editDropDownItemsToolStripMenuItem_Click(object sender, EventArgs e) {
            // Edits the item list of an iIncrementable control: a combo box, or a text control
            // holding several entries.
            Control templateControl = m_CmsControlsSource;
            frmDropDownEditorDLG dlg = new frmDropDownEditorDLG();
            Control ctrl = null;
            if (m_CurrentLabel != null) {
                if (templateControl is cTransparentPanel) {
                    // From the selection panel, the last selected control is edited; with several
                    // selected, the earlier ones are ignored.
                    ctrl = m_CurrentLabel.SelectedControls[m_CurrentLabel.SelectedControls.Count - 1];
                } else if (m_CurrentLabel.SelectedControls.Count == 1 && m_CurrentLabel.SelectedControls[0] is iIncrementable) {
                    // A single selected incrementable control takes priority over the control the
                    // menu was opened on.
                    ctrl = m_CurrentLabel.SelectedControls[0];
                } else {
                    ctrl = templateControl;
                }
            }
            // Only a cSwapTextBox offers the multiline option. MultiLine is true only when the
            // control is a cSwapTextBox that is already multiline.
            dlg.ShowMultiline = ctrl is cSwapTextBox;
            dlg.MultiLine = ctrl is cSwapTextBox && ((cSwapTextBox)ctrl).MultiLine;
            dlg.Items = ((iIncrementable)ctrl).ItemArray;
            // The title depends on the control type. A control that is neither type keeps the
            // dialog's default title.
            if (ctrl is cComboBox) {
                dlg.Text = Localizable.DropDownEditDropDownTitle;
            } else if (ctrl is cTransparentLabelBase) {
                dlg.Text = Localizable.DropDownEditTextItemTitle;
            }

            if (dlg.ShowDialog(this) == DialogResult.OK) {
                SaveAction();
                ((iIncrementable)ctrl).ItemArray = dlg.Items;
                // After new items are assigned, an index of -1 with a non-empty list is moved to 0
                // so the first entry is shown. For example, an empty list replaced by {"A","B"}
                // ends at index 0 showing "A". An empty result leaves the index unchanged.
                if (((iIncrementable)ctrl).Index == -1 && ((iIncrementable)ctrl).ItemArray.Length > 0)
                    ((iIncrementable)ctrl).Index = 0;
                ((iPrintableControl)ctrl).ScaleControl(m_CurrentLabel.CumulativeScale);
                // The item's size may change after rescaling, so the selection box bounds are
                // recomputed.
                CalculateSelectedItemsBoxBounds();
            }
            pScrollWindow.Invalidate(true);
            dlg.Dispose();
        }

        /// <summary>
        ///     Displays a dialog to edit the records of a ComboBox.
        /// </summary>
        private void tsbEditDropDown_Click(object sender, EventArgs e) {
            // Toolbar version of the drop-down editor. It always edits the last selected control
            // and does nothing without a selection.
            if (m_CurrentLabel != null && m_CurrentLabel.SelectedControls.Count > 0) {
                frmDropDownEditorDLG dlg = new frmDropDownEditorDLG();
                Control ctrl = m_CurrentLabel.SelectedControls[m_CurrentLabel.SelectedControls.Count - 1];
                dlg.ShowMultiline = ctrl is cSwapTextBox;
                dlg.MultiLine = ctrl is cSwapTextBox && ((cSwapTextBox)ctrl).MultiLine;
                dlg.Items = ((iIncrementable)ctrl).ItemArray;
                if (ctrl is cComboBox) {
                    dlg.Text = Localizable.DropDownEditDropDownTitle;
                } else if (ctrl is cTransparentLabelBase) {
                    dlg.Text = Localizable.DropDownEditTextItemTitle;
                }
                if (dlg.ShowDialog(this) == DialogResult.OK) {
                    SaveAction();
                    ((iIncrementable)ctrl).ItemArray = dlg.Items;
                    if (((iIncrementable)ctrl).Index == -1 && ((iIncrementable)ctrl).ItemArray.Length > 0)
                        ((iIncrementable)ctrl).Index = 0;
                    ((iPrintableControl)ctrl).ScaleControl(m_CurrentLabel.CumulativeScale);
                    CalculateSelectedItemsBoxBounds();
                }
                pScrollWindow.Invalidate(true);
                dlg.Dispose();
            }
        }

        /// <summary>
        /// Centers horizontally on the label while keeping each control's top unchanged. From the
        /// selection panel, or with no source, the whole selection moves as one block; otherwise
        /// only the control the menu was opened on moves.
        /// </summary>
        private void centerHorizontallyToolStripMenuItem_Click(object sender, EventArgs e) {
            if (m_CurrentLabel != null) {
                SaveAction();
                Control ctrl = m_CmsControlsSource;
                // Integer division rounds down, so a label 401 pixels wide has its center at 200.
                Point labelCenter = new Point(m_CurrentLabel.Width / 2, m_CurrentLabel.Height / 2);
                if (ctrl == null || ctrl.GetType() == typeof(cTransparentPanel)) {
                    if (m_CurrentLabel.SelectedControls.Count > 0) {
                        // The old box position is kept so every selected control can be shifted by
                        // the same distance the box moves, which keeps their layout relative to
                        // each other.
                        int oldLeft = SelectedItemsBox.Left;
                        // For example, a label width of 400, a box width of 100 and a box left of
                        // 30 give a new box left of 150. The shift oldLeft - newLeft is -120, so a
                        // control at Left 50 moves to 170.
                        SelectedItemsBox.Left = labelCenter.X - (SelectedItemsBox.Width / 2);
                        foreach (Control control in m_CurrentLabel.SelectedControls) {
                            ((iPrintableControl)control).SetScaledLocation(m_CurrentLabel.CumulativeScale, new Point(control.Left - (oldLeft - SelectedItemsBox.Left), control.Top));
                            // The same point is given to SetScaledLocation and to Location, so the
                            // stored scaled position and the on-screen location agree.
                            control.Location = new Point(control.Left - (oldLeft - SelectedItemsBox.Left), control.Top);
                        }
                        pScrollWindow.Invalidate(true);
                    }
                } else {
                    // The region starts with the old bounds and is then joined with the new
                    // bounds. Invalidating that union repaints both the vacated area and the new
                    // one instead of the whole label.
                    Region r = new Region(ctrl.Bounds);
                    // The control's left becomes the label center minus half its width. The next
                    // line restores its own top, so only X changes.
                    labelCenter.X -= (ctrl.Width / 2);
                    labelCenter.Y = ctrl.Top;
                    ((iPrintableControl)ctrl).SetScaledLocation(m_CurrentLabel.CumulativeScale, labelCenter);
                    ctrl.Location = labelCenter;
                    r.Union(ctrl.Bounds);
                    m_CurrentLabel.Invalidate(r);
                }
            }
        }
        /// <summary>
        /// Toolbar version of horizontal centering. It always moves the whole selection as a block
        /// and needs at least one selected control.
        /// </summary>
        private void tsbCenterHorizontal_Click(object sender, EventArgs e) {
            if (m_CurrentLabel != null && m_CurrentLabel.SelectedControls.Count > 0) {
                SaveAction();
                Point labelCenter = new Point(m_CurrentLabel.Width / 2, m_CurrentLabel.Height / 2);
                int oldLeft = SelectedItemsBox.Left;
                SelectedItemsBox.Left = labelCenter.X - (SelectedItemsBox.Width / 2);
                foreach (Control control in m_CurrentLabel.SelectedControls) {
                    ((iPrintableControl)control).SetScaledLocation(m_CurrentLabel.CumulativeScale, new Point(control.Left - (oldLeft - SelectedItemsBox.Left), control.Top));
                    control.Location = new Point(control.Left - (oldLeft - SelectedItemsBox.Left), control.Top);
                }
                pScrollWindow.Invalidate(true);
            }
        }

        /// <summary>
        ///     Centers the selected control(s) vertically.
        /// </summary>
        private void centerVerticallyToolStripMenuItem_Click(object sender, EventArgs e) {
            // Vertical counterpart of horizontal centering. Each control's left is kept and only
            // the top changes, using the same block-shift or single-control logic.
            if (m_CurrentLabel != null) {
                SaveAction();
                Control ctrl = m_CmsControlsSource;
                Point labelCenter = new Point(m_CurrentLabel.Width / 2, m_CurrentLabel.Height / 2);
                if (ctrl == null || ctrl.GetType() == typeof(cTransparentPanel)) {
                    if (m_CurrentLabel.SelectedControls.Count > 0) {
                        int oldTop = SelectedItemsBox.Top;
                        // For example, a label height of 300, a box height of 60 and a box top of
                        // 10 give a new box top of 120. The shift is -110, so a control at Top 40
                        // moves to 150.
                        SelectedItemsBox.Top = labelCenter.Y - (SelectedItemsBox.Height / 2);
                        foreach (Control control in m_CurrentLabel.SelectedControls) {
                            ((iPrintableControl)control).SetScaledLocation(m_CurrentLabel.CumulativeScale, new Point(control.Left, control.Top - (oldTop - SelectedItemsBox.Top)));
                            control.Location = new Point(control.Left, control.Top - (oldTop - SelectedItemsBox.Top));
                        }
                        pScrollWindow.Invalidate(true);
                    }
                } else {
                    // As in horizontal centering, old and new bounds are joined so only the
                    // affected area of the label repaints.
                    Region r = new Region(ctrl.Bounds);
                    labelCenter.X = ctrl.Left;
                    labelCenter.Y -= (ctrl.Height / 2);
                    ((iPrintableControl)ctrl).SetScaledLocation(m_CurrentLabel.CumulativeScale, labelCenter);
                    ctrl.Location = labelCenter;
                    r.Union(ctrl.Bounds);
                    m_CurrentLabel.Invalidate(r);
                }
            }
        }
        /// <summary>
        /// Toolbar version of vertical centering. It applies to the whole selection only.
        /// </summary>
        private void tsbCenterVertically_Click(object sender, EventArgs e) {
            if (m_CurrentLabel != null && m_CurrentLabel.SelectedControls.Count > 0) {
                SaveAction();
                Point labelCenter = new Point(m_CurrentLabel.Width / 2, m_CurrentLabel.Height / 2);
                int oldTop = SelectedItemsBox.Top;
                SelectedItemsBox.Top = labelCenter.Y - (SelectedItemsBox.Height / 2);
                foreach (Control control in m_CurrentLabel.SelectedControls) {
                    ((iPrintableControl)control).SetScaledLocation(m_CurrentLabel.CumulativeScale, new Point(control.Left, control.Top - (oldTop - SelectedItemsBox.Top)));
                    control.Location = new Point(control.Left, control.Top - (oldTop - SelectedItemsBox.Top));
                }
                pScrollWindow.Invalidate(true);
            }
        }

        /// <summary>
        /// Context-menu handler that sets the line width of shapes. From the selection panel it
        /// applies to every selected cTransparentShape; otherwise the menu's source control is
        /// treated as a cTransparentShape.
        /// </summary>
        private void setLineWidthToolStripMenuItem_Click(object sender, EventArgs e) {
            frmTextInputDLG dlg;

            Control source = m_CmsControlsSource;
            if (m_CurrentLabel != null && source != null) {
                dlg = new frmTextInputDLG();
                if (source.GetType() == typeof(cTransparentPanel)) {
                    // "1" is the default when the selection holds no shape; otherwise the first
                    // shape's width replaces it.
                    dlg.Input = "1";
                    foreach (Control control in m_CurrentLabel.SelectedControls) {
                        if (control is cTransparentShape) {
                            dlg.Input = ((cTransparentShape)control).LineWidth.ToString(System.Globalization.CultureInfo.CurrentCulture);
                            break;
                        }
                    }
                } else {
                    dlg.Input = ((cTransparentShape)source).LineWidth.ToString(System.Globalization.CultureInfo.CurrentCulture);
                }
                dlg.Caption = Localizable.InputLineWidth;
                // The only condition checked is that the input is a whole number.
                dlg.Condition = checkString => {
                    int parsedWidth;
                    // A failed parse shows a warning and returns false, so the input is rejected.
                    // Convert.ToInt32 below uses the same current culture on text that already
                    // passed this check.
                    if (!int.TryParse(checkString, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.CurrentCulture, out parsedWidth)) {
                        MessageBox.Show(Localizable.EnterNumberWarning);
                        return false;
                    }
                    return true;
                };

                dlg.ShowDialog();
                if (dlg.DialogResult == DialogResult.OK) {
                    SaveAction();
                    // Non-shape controls in the selection are skipped. Each changed shape is
                    // rescaled so its drawing uses the new width at the current zoom.
                    if (source.GetType() == typeof(cTransparentPanel)) {
                        foreach (Control control in m_CurrentLabel.SelectedControls) {
                            if (control is cTransparentShape) {
                                ((cTransparentShape)control).LineWidth = Convert.ToInt32(dlg.Input, System.Globalization.CultureInfo.CurrentCulture);
                                ((cTransparentShape)control).ScaleControl(m_CurrentLabel.CumulativeScale);
                            }
                        }
                    } else {
                        ((cTransparentShape)source).LineWidth = Convert.ToInt32(dlg.Input, System.Globalization.CultureInfo.CurrentCulture);
                        ((cTransparentShape)source).ScaleControl(m_CurrentLabel.CumulativeScale);
                    }
                }
                pScrollWindow.Invalidate(true);
                dlg.Dispose();
            }
        }

        /// <summary>
        /// Toolbar version of the line width editor. It prefills from the first selected shape and
        /// applies the value to every selected shape.
        /// </summary>
        private void tsbLineWidth_Click(object sender, EventArgs e) {
            frmTextInputDLG dlg;
            if (m_CurrentLabel != null && m_CurrentLabel.SelectedControls.Count > 0) {
                dlg = new frmTextInputDLG();
                // This default stays when no selected control is a shape. The dialog still opens
                // in that case, and OK changes nothing.
                dlg.Input = "1";
                foreach (Control control in m_CurrentLabel.SelectedControls) {
                    if (control is cTransparentShape) {
                        dlg.Input = ((cTransparentShape)control).LineWidth.ToString(System.Globalization.CultureInfo.CurrentCulture);
                        break;
                    }
                }
                dlg.Caption = Localizable.InputLineWidth;
                dlg.Condition = checkString => {
                    int parsedWidth;
                    if (!int.TryParse(checkString, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.CurrentCulture, out parsedWidth)) {
                        MessageBox.Show(Localizable.EnterNumberWarning);
                        return false;
                    }
                    return true;
                };

                dlg.ShowDialog();
                // Only shapes are changed; other selected controls in a mixed selection keep their
                // state.
                if (dlg.DialogResult == System.Windows.Forms.DialogResult.OK) {
                    SaveAction();
                    foreach (Control control in m_CurrentLabel.SelectedControls) {
                        if (control is cTransparentShape) {
                            ((cTransparentShape)control).LineWidth = Convert.ToInt32(dlg.Input, System.Globalization.CultureInfo.CurrentCulture);
                            ((cTransparentShape)control).ScaleControl(m_CurrentLabel.CumulativeScale);
                        }
                    }
                }
                pScrollWindow.Invalidate(true);
                dlg.Dispose();
            }
        }

        /// <summary>
        ///     Event listener for when an item on the Shapes Dropdown has been clicked.
        /// </summary>
        private void shapesToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e) {
            // The control on which the context menu was opened has not been set correctly.
            // Check to see if the selected control can be used instead, and validate that control type.
            Control ctrl = null;
            // SourceControl is the control the context menu was opened on. The new shape index is
            // the position of the clicked item in this submenu, so clicking the third entry sets
            // CurrentShapeIndex to 2.
            ctrl = ((ContextMenuStrip)((ToolStripItem)sender).Owner).SourceControl;
            if (ctrl == null) {
                // With no source control the selected shapes are changed. SaveAction runs once per
                // selected control, whether or not that control is a shape.
                foreach (Control control in m_CurrentLabel.SelectedControls) {
                    SaveAction();
                    if (control is cTransparentShape)
                        ((cTransparentShape)control).CurrentShapeIndex = ((ToolStripMenuItem)sender).DropDownItems.IndexOf(e.ClickedItem);
                }
                // When nothing is selected, the control stored in m_ShapeDropDownSource is changed
                // instead.
                if (m_ShapeDropDownSource != null && m_CurrentLabel.SelectedControls.Count <= 0) {
                    SaveAction();
                    ((cTransparentShape)m_ShapeDropDownSource).CurrentShapeIndex = ((ToolStripMenuItem)sender).DropDownItems.IndexOf(e.ClickedItem);
                }
            } else if (ctrl is cTransparentShape) {
                SaveAction();
                ((cTransparentShape)ctrl).CurrentShapeIndex = ((ToolStripMenuItem)sender).DropDownItems.IndexOf(e.ClickedItem);
            } else if (ctrl.GetType() == typeof(cTransparentPanel)) {
                // From the selection panel, one undo entry covers the change to all selected
                // shapes.
                SaveAction();
                foreach (Control control in m_CurrentLabel.SelectedControls) {
                    if (control is cTransparentShape)
                        ((cTransparentShape)control).CurrentShapeIndex = ((ToolStripMenuItem)sender).DropDownItems.IndexOf(e.ClickedItem);
                }
            }
            // The repaint runs in every branch, including when nothing changed.
            pScrollWindow.Invalidate(true);
        }

        /// <summary>
        ///     Edits the contents of the selected barcode.
        /// </summary>
        private void tsmiEditBarcode_Click(object sender, EventArgs e) {
            // Context-menu barcode edit. From the selection box it takes the first selected
            // control; otherwise it takes the control the menu was opened on. The as cast yields
            // null for anything that is not a cBarcode, and then nothing happens.
            if (EnableBarcodes) {
                cBarcode barcode = null;
                if (m_CmsControlsSource == SelectedItemsBox) {
                    barcode = m_CurrentLabel.SelectedControls[0] as cBarcode;
                } else {
                    barcode = m_CmsControlsSource as cBarcode;
                }
                if (barcode != null) {
                    editBarcode(barcode);
                }
            }
        }

        /// <summary>
        ///     Edits the contents of the selected barcode.
        /// </summary>
        private void tsbEditBarcode_Click(object sender, EventArgs e) {
            if (EnableBarcodes) {
                if (m_CurrentLabel != null && m_CurrentLabel.SelectedControls.Count > 0) {
                    // Only the first selected control is considered. If it is not a barcode,
                    // nothing happens even when other selected controls are barcodes.
                    cBarcode barcode = m_CurrentLabel.SelectedControls[0] as cBarcode;
                    if (barcode != null) {
                        editBarcode(barcode);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the barcode configuration dialog for one barcode and, on OK, applies the barcode,
        /// data and DataAtEnd settings, resets it to its first index, reselects it and rescales it.
        /// </summary>
        private void editBarcode(cBarcode barcode) {
            if (EnableBarcodes) {
                frmBarcodeConfig barcodeDialog = new frmBarcodeConfig();
                barcodeDialog.DataAtEnd = barcode.DataAtEnd;
                // The dialog gets the Barcode of a clone instead of the live control's own object.
                // The live barcode is only assigned on OK.
                barcodeDialog.Barcode = ((cBarcode)barcode.Clone()).Barcode;
                barcodeDialog.BarcodeData = barcode.BarcodeData;
                if (barcodeDialog.ShowDialog() == DialogResult.OK) {
                    SaveAction();
                    barcode.Barcode = barcodeDialog.Barcode;
                    barcode.BarcodeData = barcodeDialog.BarcodeData;
                    barcode.DataAtEnd = barcodeDialog.DataAtEnd;
                    // Returning to the first index runs after the new data is assigned, so the
                    // barcode starts from the start of its new data.
                    barcode.GoToFirstIndex();
                    ClearSelection();
                    SelectControl(barcode);
                    // The barcode's font is applied as PrintFont to this barcode alone, made the
                    // action's source so no other control is acted on, and it is rescaled.
                    m_CmsControlsSource = barcode;
                    // After this call, m_CmsControlsSource still refers to this barcode.
                    PerformControlsAction(c => {
                        iPrintableControl ipc = c as iPrintableControl;
                        if (ipc != null) {
                            ipc.PrintFont = barcodeDialog.Barcode.Font;
                            ipc.ScaleControl(m_CurrentLabel.CumulativeScale);
                        }
                    });

                    // Refreshing and rescaling after the font change lets
                    // CalculateSelectedItemsBoxBounds use the barcode's new size.
                    barcode.Refresh();
                    barcode.ScaleControl(m_CurrentLabel.CumulativeScale);

                    CalculateSelectedItemsBoxBounds();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Each click flips AutoIncrement on the current label. This handler does not check whether
        /// a label is open.
        /// </summary>
        private void incrementToolStripMenuItem_Click(object sender, EventArgs e) {
            m_CurrentLabel.AutoIncrement = !m_CurrentLabel.AutoIncrement;
        }
        #endregion

        #region Private Members

        /// <summary>
        /// Detaches both print-page handlers from m_PrintDocument. Removing a handler that is not
        /// attached has no effect, so this can be called before any handler is registered.
        /// </summary>
        private void UnregisterAllPrintPageHandlers() {
            m_PrintDocument.PrintPage -= CurrentLabel_PrintPage;
            m_PrintDocument.PrintPage -= DoPrintSign;
        }

        /// <summary>
        /// Stops Windows from repainting the control by sending WM_SETREDRAW with a zero wParam.
        /// Calls nest: only the first pause for a handle sends the message, and later calls only
        /// raise its count. A control without a window handle is ignored.
        /// </summary>
        public void PauseDrawing(Control control) {
            if (control.IsHandleCreated) {
                if (!m_PausedHandles.ContainsKey(control.Handle)) {
                    m_PausedHandles[control.Handle] = 1;
                    NativeWindow window = NativeWindow.FromHandle(control.Handle);
                    Message msg = Message.Create(control.Handle, WM_SETREDRAW, IntPtr.Zero,
                            IntPtr.Zero);
                    window.DefWndProc(ref msg);
                } else {
                    // For example, two nested pauses leave a count of 2, so the first
                    // ResumeDrawing does not turn drawing back on.
                    m_PausedHandles[control.Handle]++;
                }
            }
        }

        /// <summary>
        /// Lowers the pause count for the control's handle. Redraw is turned back on with a wParam
        /// of 1 only when the count reaches zero. A control that was never paused, or has no
        /// handle, is ignored.
        /// </summary>
        public void ResumeDrawing(Control control) {
            if (control.IsHandleCreated && m_PausedHandles.ContainsKey(control.Handle)) {
                m_PausedHandles[control.Handle]--;
                if (m_PausedHandles[control.Handle] == 0) {
                    // The entry is removed at zero so a later PauseDrawing sends the disable
                    // message again instead of incrementing a stale count.
                    m_PausedHandles.Remove(control.Handle);
                    NativeWindow window = NativeWindow.FromHandle(control.Handle);
                    Message msg = Message.Create(control.Handle, WM_SETREDRAW, new System.IntPtr(1),
                            IntPtr.Zero);
                    window.DefWndProc(ref msg);
                }
            }
        }

        private void lvControls_ItemActivate(object sender, EventArgs e) {
            // Activating a list item locks the chosen tool.
            m_ToolLocked = true;
        }

        private void lvControls_SelectedIndexChanged(object sender, EventArgs e) {
            // Changing the list selection clears the tool lock, so a tool stays locked only when
            // it has been activated.
            m_ToolLocked = false;
        }

        /// <summary>
        ///     Sets up ruler measurements.
        /// </summary>
        /// <param name="width">
        ///     <see cref="int" /> containing the full width of the label.
        /// </param>
        /// <param name="height">
        ///     <see cref="int" /> containing the full height of the label
        /// </param>
        /// <param name="units">
        ///     <see cref="string" /> containing the name of the desired units.
        /// </param>
        private void ConfigureRulers(int width, int height, string units) {
            // Sets the unit, the major division interval and the number of subdivisions on both
            // rulers. An unknown unit name matches no case and leaves the previous unit on the
            // rulers.
            switch (units) {
                case "Inches":
                    rlrTop.RulerUnit =
rlrLeft.RulerUnit = new RulerUnit(96, "\"", "Inches");
                    rlrTop.MajorDivisionInterval = rlrLeft.MajorDivisionInterval = 1;
                    rlrTop.Divisions = rlrLeft.Divisions = 16;
                    break;
                case "1/100 Inch":
                    rlrTop.RulerUnit =
rlrLeft.RulerUnit = new RulerUnit(0.96, "/100\"", "1/100 Inch");
                    rlrTop.MajorDivisionInterval = rlrLeft.MajorDivisionInterval = 10;
                    rlrTop.Divisions = rlrLeft.Divisions = 10;
                    break;
                case "Millimeters":
                    rlrTop.RulerUnit =
rlrLeft.RulerUnit = new RulerUnit(3.779, "mm", "Millimeters");
                    rlrTop.MajorDivisionInterval = rlrLeft.MajorDivisionInterval = 10;
                    rlrTop.Divisions = rlrLeft.Divisions = 10;
                    break;
                case "Centimeters":
                    rlrTop.RulerUnit =
rlrLeft.RulerUnit = new RulerUnit(37.79, "cm", "Centimeters");
                    rlrTop.MajorDivisionInterval = rlrLeft.MajorDivisionInterval = 1;
                    rlrTop.Divisions = rlrLeft.Divisions = 10;
                    break;
                case "Pixels":
                    rlrTop.RulerUnit =
rlrLeft.RulerUnit = new RulerUnit(1, "px", "Pixels");
                    rlrTop.MajorDivisionInterval = rlrLeft.MajorDivisionInterval = 10;
                    rlrTop.Divisions = rlrLeft.Divisions = 10;
                    break;
                case "Points":
                    rlrTop.RulerUnit =
rlrLeft.RulerUnit = new RulerUnit(4.0d / 3.0d, "pt", "Points");
                    rlrTop.MajorDivisionInterval = rlrLeft.MajorDivisionInterval = 10;
                    rlrTop.Divisions = rlrLeft.Divisions = 10;
                    break;
                case "Document":
                    rlrTop.RulerUnit =
rlrLeft.RulerUnit = new RulerUnit(0.32, "doc", "Document");
                    rlrTop.MajorDivisionInterval = rlrLeft.MajorDivisionInterval = 10;
                    rlrTop.Divisions = rlrLeft.Divisions = 10;
                    break;
            }
            // The real length is the label size times 0.96 divided by the unit's pixels per unit.
            // For example, a width of 1000 in Inches gives 1000 * 0.96 / 96 = 10, and in
            // Millimeters gives 1000 * 0.96 / 3.779 ≈ 254.
            rlrTop.RealWidth = (float)(width * 0.96f / rlrTop.RulerUnit.PixelsPerUnit);
            // The left ruler is computed with rlrTop's unit, which each switch case assigns to
            // both rulers, so the two rulers use the same scale.
            rlrLeft.RealWidth = (float)(height * 0.96f / rlrTop.RulerUnit.PixelsPerUnit);
        }
        #endregion
    }
}
