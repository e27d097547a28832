using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Data;
using Svg;

namespace EditModule
{
	public partial class frmLabelDesigner : System.Windows.Forms.Form {

		

		#region "Component Designer generated code"

		/// <summary>
		/// Builds every control of the designer, configures it and wires its events. Layout is
		/// suspended on each container before configuration and resumed at the end, so adding
		/// children and applying resources does not trigger a layout pass for each property change.
		/// </summary>
		private void InitializeComponent () {
			components = new System.ComponentModel.Container();
			// Looks resources up by this form's type, so the resource file must keep the form's
			// full type name. Every ApplyResources call below reads text, images, sizes and
			// docking from it.
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLabelDesigner));
			// Giving the menu the components container means it is disposed together with the
			// form, even though no control is assigned to it here.
			cmsLabel = new System.Windows.Forms.ContextMenuStrip(components);
			pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			changeLabelSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			setBackgroundToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			clearBackgroundToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			incrementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			lblLabelName = new System.Windows.Forms.Label();
			tbZoom = new System.Windows.Forms.TrackBar();
			lblZoom = new System.Windows.Forms.Label();
			pToolbox = new System.Windows.Forms.Panel();
			pnlToolbox = new System.Windows.Forms.Panel();
			lblSequenceableTools = new System.Windows.Forms.Label();
			lblDesignTools = new System.Windows.Forms.Label();
			lblToolboxInstructions = new System.Windows.Forms.Label();
			lblFileName = new System.Windows.Forms.Label();
			lblZoomLabel = new System.Windows.Forms.Label();
			lblToolBox = new System.Windows.Forms.Label();
			// Created with the components container, so it is disposed along with the form. Tips
			// are attached per control further down through SetToolTip.
			ttPanel = new System.Windows.Forms.ToolTip(components);
			tsControl = new System.Windows.Forms.ToolStrip();
			tsbOpen = new System.Windows.Forms.ToolStripButton();
			tsbResize = new System.Windows.Forms.ToolStripButton();
			toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
			cutToolStripButton = new System.Windows.Forms.ToolStripButton();
			copyToolStripButton = new System.Windows.Forms.ToolStripButton();
			pasteToolStripButton = new System.Windows.Forms.ToolStripButton();
			toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			tsbUndo = new System.Windows.Forms.ToolStripButton();
			tsbRedo = new System.Windows.Forms.ToolStripButton();
			toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			tsbImportData = new System.Windows.Forms.ToolStripButton();
			toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
			tsbSetLocationSize = new System.Windows.Forms.ToolStripButton();
			tsbCenterHorizontal = new System.Windows.Forms.ToolStripButton();
			tsbCenterVertically = new System.Windows.Forms.ToolStripButton();
			tsbBringToFront = new System.Windows.Forms.ToolStripButton();
			tsbSendToBack = new System.Windows.Forms.ToolStripButton();
			toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			tsbAlignLeftEdges = new System.Windows.Forms.ToolStripButton();
			tsbAlignCenters = new System.Windows.Forms.ToolStripButton();
			tsbAlignRightEdges = new System.Windows.Forms.ToolStripButton();
			toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
			tsbAlignTopEdges = new System.Windows.Forms.ToolStripButton();
			tsbAlignMiddles = new System.Windows.Forms.ToolStripButton();
			tsbAlignBottomEdges = new System.Windows.Forms.ToolStripButton();
			toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
			tsbFont = new System.Windows.Forms.ToolStripButton();
			tsbInchFont = new System.Windows.Forms.ToolStripButton();
			toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			tsbSetText = new System.Windows.Forms.ToolStripButton();
			tsbEditDropDown = new System.Windows.Forms.ToolStripButton();
			tsbShapes = new System.Windows.Forms.ToolStripDropDownButton();
			tsbImage = new System.Windows.Forms.ToolStripButton();
			tsbFlipVertically = new System.Windows.Forms.ToolStripButton();
			tsbFlipHorizontally = new System.Windows.Forms.ToolStripButton();
			tsbRotate = new System.Windows.Forms.ToolStripSplitButton();
			tsbRotateLeft90 = new System.Windows.Forms.ToolStripMenuItem();
			tsbRotateRight90 = new System.Windows.Forms.ToolStripMenuItem();
			tsbRotate180 = new System.Windows.Forms.ToolStripMenuItem();
			tsbLineWidth = new System.Windows.Forms.ToolStripButton();
			tsbPolySides = new System.Windows.Forms.ToolStripButton();
			tsbNUDRange = new System.Windows.Forms.ToolStripButton();
			tsdbBarcodeOptions = new System.Windows.Forms.ToolStripDropDownButton();
			tsmiBarcodeDataEditor = new System.Windows.Forms.ToolStripMenuItem();
			tsmItemBarcodeStretch = new System.Windows.Forms.ToolStripMenuItem();
			toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
			tsmiBarcodeCenter = new System.Windows.Forms.ToolStripMenuItem();
			tsmiBarcodeLeft = new System.Windows.Forms.ToolStripMenuItem();
			tsmiBarcodeRight = new System.Windows.Forms.ToolStripMenuItem();
			tsbTransparent = new System.Windows.Forms.ToolStripButton();
			tsbNegative = new System.Windows.Forms.ToolStripButton();
			tsbMultiline = new System.Windows.Forms.ToolStripButton();
			tssbAlignment = new System.Windows.Forms.ToolStripDropDownButton();
			alignLeftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			alignCenterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			alignRightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			tsbTextScale = new System.Windows.Forms.ToolStripButton();
			ssStatusBar = new System.Windows.Forms.StatusStrip();
			tsslBlinkMessage = new System.Windows.Forms.ToolStripStatusLabel();
			tsslArtifactSize = new System.Windows.Forms.ToolStripStatusLabel();
			tsslArtifactPos = new System.Windows.Forms.ToolStripStatusLabel();
			tsslCursorPos = new System.Windows.Forms.ToolStripStatusLabel();
			tlpEditor = new System.Windows.Forms.TableLayoutPanel();
			mnuLabelDesigner = new System.Windows.Forms.MenuStrip();
			editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			// Ruler, cScrollPanel, ListViewNoNavKeysMono and ContextMenuStripEx are custom types.
			// Only their properties and events used here are relied on in this method.
			rlrTop = new RulerUI.Ruler();
			pScrollWindow = new cScrollPanel();
			rlrLeft = new RulerUI.Ruler();
			lvControls = new ListViewNoNavKeysMono();
			// Passing components ties this menu's lifetime to the form, as with cmsLabel.
			cmsControls = new ContextMenuStripEx(components);
			fontToolStripMenuItemTop = new System.Windows.Forms.ToolStripMenuItem();
			fontInInchesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			setImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			flipVerticallyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			flipHorizontallyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			rotateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			rotateLeft90ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			rotateRight90ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			rotate180ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			shapesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			setLineWidthToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			setPolygonSidesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			setRangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			editDropDownItemsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			editBarcodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			setTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			centerHorizontallyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			centerVerticallyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			bringToFrontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			sendToBackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			setLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			transparentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			negativeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			multilineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			alignmentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			tsmiLeft = new System.Windows.Forms.ToolStripMenuItem();
			tsmiCenter = new System.Windows.Forms.ToolStripMenuItem();
			tsmiRight = new System.Windows.Forms.ToolStripMenuItem();
			textScalingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			incrementToolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			barcodeScalingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			barcodeAlignmentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			barcodeCenterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			barcodeLeftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			barcodeRightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			// Every SuspendLayout here has a matching ResumeLayout near the end. Removing one side
			// leaves that container with layout suspended.
			cmsLabel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbZoom)).BeginInit();
			this.pToolbox.SuspendLayout();
			this.pnlToolbox.SuspendLayout();
			this.tsControl.SuspendLayout();
			this.ssStatusBar.SuspendLayout();
			this.tlpEditor.SuspendLayout();
			this.mnuLabelDesigner.SuspendLayout();
			this.cmsControls.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmsLabel
			// 
			this.cmsLabel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pasteToolStripMenuItem,
            this.toolStripSeparator6,
            this.changeLabelSizeToolStripMenuItem,
            this.toolStripSeparator3,
            this.setBackgroundToolStripMenuItem,
            this.clearBackgroundToolStripMenuItem,
            this.incrementToolStripMenuItem});
			this.cmsLabel.Name = "cmsLabel";
			resources.ApplyResources(this.cmsLabel, "cmsLabel");
			// Opening receives a CancelEventArgs, so the handler can stop the label menu from
			// showing or adjust its items first.
			this.cmsLabel.Opening += new System.ComponentModel.CancelEventHandler(this.cmsLabel_Opening);
			// 
			// pasteToolStripMenuItem
			// 
			resources.ApplyResources(this.pasteToolStripMenuItem, "pasteToolStripMenuItem");
			this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
			this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
			// 
			// changeLabelSizeToolStripMenuItem
			// 
			resources.ApplyResources(this.changeLabelSizeToolStripMenuItem, "changeLabelSizeToolStripMenuItem");
			this.changeLabelSizeToolStripMenuItem.Name = "changeLabelSizeToolStripMenuItem";
			this.changeLabelSizeToolStripMenuItem.Click += new System.EventHandler(this.changeLabelSizeToolStripMenuItem_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			// 
			// setBackgroundToolStripMenuItem
			// 
			this.setBackgroundToolStripMenuItem.Name = "setBackgroundToolStripMenuItem";
			resources.ApplyResources(this.setBackgroundToolStripMenuItem, "setBackgroundToolStripMenuItem");
			this.setBackgroundToolStripMenuItem.Click += new System.EventHandler(this.setBackgroundToolStripMenuItem_Click);
			// 
			// clearBackgroundToolStripMenuItem
			// 
			this.clearBackgroundToolStripMenuItem.Name = "clearBackgroundToolStripMenuItem";
			resources.ApplyResources(this.clearBackgroundToolStripMenuItem, "clearBackgroundToolStripMenuItem");
			this.clearBackgroundToolStripMenuItem.Click += new System.EventHandler(this.clearBackgroundToolStripMenuItem_Click);
			// 
			// incrementToolStripMenuItem
			// 
			this.incrementToolStripMenuItem.Checked = true;
			this.incrementToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			// Set before ApplyResources. A matching Image entry in the resource file would replace
			// this image.
			this.incrementToolStripMenuItem.Image = global::EditModule.Properties.Resources.Control_AutoIncrement;
			resources.ApplyResources(this.incrementToolStripMenuItem, "incrementToolStripMenuItem");
			this.incrementToolStripMenuItem.Name = "incrementToolStripMenuItem";
			this.incrementToolStripMenuItem.Click += new System.EventHandler(this.incrementToolStripMenuItem_Click);
			// 
			// lblLabelName
			// 
			resources.ApplyResources(this.lblLabelName, "lblLabelName");
			// Properties set after ApplyResources override whatever the resource file holds for
			// the same property.
			this.lblLabelName.BackColor = System.Drawing.Color.Transparent;
			this.lblLabelName.ForeColor = System.Drawing.Color.Black;
			this.lblLabelName.Name = "lblLabelName";
			this.ttPanel.SetToolTip(this.lblLabelName, resources.GetString("lblLabelName.ToolTip"));
			// 
			// tbZoom
			// 
			resources.ApplyResources(this.tbZoom, "tbZoom");
			// MIN_DRAGSIZE is a class constant that doubles as the page step of the zoom bar.
			// Changing it also changes how far one click in the track moves the zoom.
			this.tbZoom.LargeChange = MIN_DRAGSIZE;
			// The zoom range is 30 to 1000, with a step of 2 for arrow keys and a tick every 5
			// units.
			this.tbZoom.Maximum = 1000;
			this.tbZoom.Minimum = 30;
			this.tbZoom.Name = "tbZoom";
			this.tbZoom.SmallChange = 2;
			this.tbZoom.TabStop = false;
			this.tbZoom.TickFrequency = 5;
			this.ttPanel.SetToolTip(this.tbZoom, resources.GetString("tbZoom.ToolTip"));
			// The bar opens in the middle of its range, at 500. Because Value lies inside 30..1000
			// it is kept as is when EndInit runs.
			this.tbZoom.Value = 500;
			// Only Scroll is handled. Scroll fires for user moves but not when code assigns Value,
			// so programmatic zoom changes must update the canvas themselves.
			this.tbZoom.Scroll += new System.EventHandler(this.tbZoom_Scroll);
			// 
			// lblZoom
			// 
			resources.ApplyResources(this.lblZoom, "lblZoom");
			this.lblZoom.Name = "lblZoom";
			// 
			// pToolbox
			// 
			this.pToolbox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
			// Children are added in this order. Their z-order, and any docking read from
			// resources, follows it.
			this.pToolbox.Controls.Add(this.pnlToolbox);
			this.pToolbox.Controls.Add(this.lblToolboxInstructions);
			this.pToolbox.Controls.Add(this.tbZoom);
			this.pToolbox.Controls.Add(this.lblFileName);
			this.pToolbox.Controls.Add(this.lblZoomLabel);
			this.pToolbox.Controls.Add(this.lvControls);
			this.pToolbox.Controls.Add(this.lblLabelName);
			this.pToolbox.Controls.Add(this.lblToolBox);
			this.pToolbox.Controls.Add(this.lblZoom);
			resources.ApplyResources(this.pToolbox, "pToolbox");
			this.pToolbox.Name = "pToolbox";
			// 
			// pnlToolbox
			// 
			resources.ApplyResources(this.pnlToolbox, "pnlToolbox");
			this.pnlToolbox.BackColor = System.Drawing.SystemColors.Window;
			this.pnlToolbox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlToolbox.Controls.Add(this.lblSequenceableTools);
			this.pnlToolbox.Controls.Add(this.lblDesignTools);
			this.pnlToolbox.Name = "pnlToolbox";
			// The handler runs on each layout pass of the inner toolbox panel, including the one
			// triggered by PerformLayout at the end of this method.
			this.pnlToolbox.Layout += new System.Windows.Forms.LayoutEventHandler(this.pnlToolbox_Layout);
			// 
			// lblSequenceableTools
			// 
			resources.ApplyResources(this.lblSequenceableTools, "lblSequenceableTools");
			this.lblSequenceableTools.Name = "lblSequenceableTools";
			// 
			// lblDesignTools
			// 
			resources.ApplyResources(this.lblDesignTools, "lblDesignTools");
			this.lblDesignTools.Name = "lblDesignTools";
			// 
			// lblToolboxInstructions
			// 
			resources.ApplyResources(this.lblToolboxInstructions, "lblToolboxInstructions");
			this.lblToolboxInstructions.Name = "lblToolboxInstructions";
			// 
			// lblFileName
			// 
			resources.ApplyResources(this.lblFileName, "lblFileName");
			this.lblFileName.ForeColor = System.Drawing.Color.Black;
			this.lblFileName.Name = "lblFileName";
			// 
			// lblZoomLabel
			// 
			resources.ApplyResources(this.lblZoomLabel, "lblZoomLabel");
			this.lblZoomLabel.Name = "lblZoomLabel";
			// 
			// lblToolBox
			// 
			resources.ApplyResources(this.lblToolBox, "lblToolBox");
			this.lblToolBox.ForeColor = System.Drawing.Color.Black;
			this.lblToolBox.Name = "lblToolBox";
			this.ttPanel.SetToolTip(this.lblToolBox, resources.GetString("lblToolBox.ToolTip"));
			// Setting AutomaticDelay also resets AutoPopDelay, InitialDelay and ReshowDelay from
			// it, so it must come before the three lines below. For example, 1000 would give an
			// AutoPopDelay of 10000, an InitialDelay of 1000 and a ReshowDelay of 200, and the
			// next lines then set ReshowDelay back to 1000.
			this.ttPanel.AutomaticDelay = 1000;
			this.ttPanel.AutoPopDelay = 10000;
			this.ttPanel.InitialDelay = 1000;
			this.ttPanel.ReshowDelay = 1000;
			// Tips appear even when the form is not the active window.
			this.ttPanel.ShowAlways = true;
			// 
			// tsControl
			// 
			this.tsControl.GripMargin = new System.Windows.Forms.Padding(0);
			this.tsControl.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsControl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbOpen,
            this.tsbResize,
            this.toolStripSeparator,
            this.cutToolStripButton,
            this.copyToolStripButton,
            this.pasteToolStripButton,
            this.toolStripSeparator8,
            this.tsbUndo,
            this.tsbRedo,
            this.toolStripSeparator9,
            this.tsbImportData,
            this.toolStripSeparator12,
            this.tsbSetLocationSize,
            this.tsbCenterHorizontal,
            this.tsbCenterVertically,
            this.tsbBringToFront,
            this.tsbSendToBack,
            this.toolStripSeparator10,
            this.tsbAlignLeftEdges,
            this.tsbAlignCenters,
            this.tsbAlignRightEdges,
            this.toolStripSeparator14,
            this.tsbAlignTopEdges,
            this.tsbAlignMiddles,
            this.tsbAlignBottomEdges,
            this.toolStripSeparator13,
            this.tsbFont,
            this.tsbInchFont,
            this.toolStripSeparator11,
            this.tsbSetText,
            this.tsbEditDropDown,
            this.tsbShapes,
            this.tsbImage,
            this.tsbFlipVertically,
            this.tsbFlipHorizontally,
            this.tsbRotate,
            this.tsbLineWidth,
            this.tsbPolySides,
            this.tsbNUDRange,
            this.tsdbBarcodeOptions,
            this.tsbTransparent,
            this.tsbNegative,
            this.tsbMultiline,
            this.tssbAlignment,
            this.tsbTextScale});
			// Items are shown in the order of the AddRange call above. Separators divide the
			// groups.
			resources.ApplyResources(this.tsControl, "tsControl");
			this.tsControl.Name = "tsControl";
			// 
			// tsbOpen
			// 
			this.tsbOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbOpen, "tsbOpen");
			this.tsbOpen.Name = "tsbOpen";
			// The handler name differs from the field name. Look it up by the handler, not by
			// tsbOpen.
			this.tsbOpen.Click += new System.EventHandler(this.openToolStripButton_Click);
			// 
			// tsbResize
			// 
			this.tsbResize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbResize, "tsbResize");
			this.tsbResize.Name = "tsbResize";
			this.tsbResize.Click += new System.EventHandler(this.tsbResize_Click);
			// 
			// toolStripSeparator
			// 
			this.toolStripSeparator.Name = "toolStripSeparator";
			resources.ApplyResources(this.toolStripSeparator, "toolStripSeparator");
			// 
			// cutToolStripButton
			// 
			this.cutToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.cutToolStripButton, "cutToolStripButton");
			this.cutToolStripButton.Name = "cutToolStripButton";
			this.cutToolStripButton.Click += new System.EventHandler(this.cutToolStripButton_Click);
			// 
			// copyToolStripButton
			// 
			this.copyToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.copyToolStripButton, "copyToolStripButton");
			this.copyToolStripButton.Name = "copyToolStripButton";
			this.copyToolStripButton.Click += new System.EventHandler(this.copyToolStripButton_Click);
			// 
			// pasteToolStripButton
			// 
			this.pasteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.pasteToolStripButton, "pasteToolStripButton");
			this.pasteToolStripButton.Name = "pasteToolStripButton";
			this.pasteToolStripButton.Click += new System.EventHandler(this.pasteToolStripButton_Click);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
			// 
			// tsbUndo
			// 
			this.tsbUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbUndo, "tsbUndo");
			this.tsbUndo.Name = "tsbUndo";
			// Undo and redo share the btnUndo_Click and btnRedo_Click handlers by name. No other
			// item here is wired to them.
			this.tsbUndo.Click += new System.EventHandler(this.btnUndo_Click);
			// 
			// tsbRedo
			// 
			this.tsbRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbRedo, "tsbRedo");
			this.tsbRedo.Name = "tsbRedo";
			this.tsbRedo.Click += new System.EventHandler(this.btnRedo_Click);
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
			// 
			// tsbImportData
			// 
			this.tsbImportData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbImportData, "tsbImportData");
			this.tsbImportData.Name = "tsbImportData";
			this.tsbImportData.Click += new System.EventHandler(this.tsbImportData_Click);
			// 
			// toolStripSeparator12
			// 
			this.toolStripSeparator12.Name = "toolStripSeparator12";
			resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
			// 
			// tsbSetLocationSize
			// 
			this.tsbSetLocationSize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbSetLocationSize, "tsbSetLocationSize");
			this.tsbSetLocationSize.Name = "tsbSetLocationSize";
			this.tsbSetLocationSize.Click += new System.EventHandler(this.tsbSetLocationSize_Click);
			// 
			// tsbCenterHorizontal
			// 
			this.tsbCenterHorizontal.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbCenterHorizontal, "tsbCenterHorizontal");
			this.tsbCenterHorizontal.Name = "tsbCenterHorizontal";
			this.tsbCenterHorizontal.Click += new System.EventHandler(this.tsbCenterHorizontal_Click);
			// 
			// tsbCenterVertically
			// 
			this.tsbCenterVertically.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbCenterVertically, "tsbCenterVertically");
			this.tsbCenterVertically.Name = "tsbCenterVertically";
			this.tsbCenterVertically.Click += new System.EventHandler(this.tsbCenterVertically_Click);
			// 
			// tsbBringToFront
			// 
			this.tsbBringToFront.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbBringToFront, "tsbBringToFront");
			this.tsbBringToFront.Name = "tsbBringToFront";
			this.tsbBringToFront.Click += new System.EventHandler(this.tsbBringToFront_Click);
			// 
			// tsbSendToBack
			// 
			this.tsbSendToBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbSendToBack, "tsbSendToBack");
			this.tsbSendToBack.Name = "tsbSendToBack";
			this.tsbSendToBack.Click += new System.EventHandler(this.tsbSendToBack_Click);
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
			// 
			// tsbAlignLeftEdges
			// 
			this.tsbAlignLeftEdges.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbAlignLeftEdges, "tsbAlignLeftEdges");
			this.tsbAlignLeftEdges.Name = "tsbAlignLeftEdges";
			this.tsbAlignLeftEdges.Click += new System.EventHandler(this.tsbAlignLeftEdges_Click);
			// 
			// tsbAlignCenters
			// 
			this.tsbAlignCenters.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbAlignCenters, "tsbAlignCenters");
			this.tsbAlignCenters.Name = "tsbAlignCenters";
			this.tsbAlignCenters.Click += new System.EventHandler(this.tsbAlignCenters_Click);
			// 
			// tsbAlignRightEdges
			// 
			this.tsbAlignRightEdges.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbAlignRightEdges, "tsbAlignRightEdges");
			this.tsbAlignRightEdges.Name = "tsbAlignRightEdges";
			this.tsbAlignRightEdges.Click += new System.EventHandler(this.tsbAlignRightEdges_Click);
			// 
			// toolStripSeparator14
			// 
			this.toolStripSeparator14.Name = "toolStripSeparator14";
			resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
			// 
			// tsbAlignTopEdges
			// 
			this.tsbAlignTopEdges.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbAlignTopEdges, "tsbAlignTopEdges");
			this.tsbAlignTopEdges.Name = "tsbAlignTopEdges";
			this.tsbAlignTopEdges.Click += new System.EventHandler(this.tsbAlignTopEdges_Click);
			// 
			// tsbAlignMiddles
			// 
			this.tsbAlignMiddles.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbAlignMiddles, "tsbAlignMiddles");
			this.tsbAlignMiddles.Name = "tsbAlignMiddles";
			this.tsbAlignMiddles.Click += new System.EventHandler(this.tsbAlignMiddles_Click);
			// 
			// tsbAlignBottomEdges
			// 
			this.tsbAlignBottomEdges.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbAlignBottomEdges, "tsbAlignBottomEdges");
			this.tsbAlignBottomEdges.Name = "tsbAlignBottomEdges";
			this.tsbAlignBottomEdges.Click += new System.EventHandler(this.tsbAlignBottomEdges_Click);
			// 
			// toolStripSeparator13
			// 
			this.toolStripSeparator13.Name = "toolStripSeparator13";
			resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
			// 
			// tsbFont
			// 
			this.tsbFont.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbFont, "tsbFont");
			this.tsbFont.Name = "tsbFont";
			this.tsbFont.Click += new System.EventHandler(this.tsbFont_Click);
			// 
			// tsbInchFont
			// 
			this.tsbInchFont.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbInchFont, "tsbInchFont");
			this.tsbInchFont.Name = "tsbInchFont";
			this.tsbInchFont.Click += new System.EventHandler(this.tsbInchFont_Click);
			// 
			// toolStripSeparator11
			// 
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
			// 
			// tsbSetText
			// 
			this.tsbSetText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbSetText.Image = global::EditModule.Properties.Resources.Control_TextBox;
			resources.ApplyResources(this.tsbSetText, "tsbSetText");
			this.tsbSetText.Name = "tsbSetText";
			this.tsbSetText.Click += new System.EventHandler(this.tsbSetText_Click);
			// 
			// tsbEditDropDown
			// 
			this.tsbEditDropDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbEditDropDown.Image = global::EditModule.Properties.Resources.HtmlBalanceBracesHS;
			resources.ApplyResources(this.tsbEditDropDown, "tsbEditDropDown");
			this.tsbEditDropDown.Name = "tsbEditDropDown";
			this.tsbEditDropDown.Click += new System.EventHandler(this.tsbEditDropDown_Click);
			// 
			// tsbShapes
			// 
			this.tsbShapes.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbShapes.Image = global::EditModule.Properties.Resources.ThumbnailLoadingHS;
			resources.ApplyResources(this.tsbShapes, "tsbShapes");
			this.tsbShapes.Name = "tsbShapes";
			// DropDownOpening can refresh the shape list before it shows. DropDownClosed runs
			// whether or not a shape was picked, and DropDownItemClicked carries the chosen item
			// in its event args.
			this.tsbShapes.DropDownClosed += new System.EventHandler(this.tsbShapes_DropDownClosed);
			this.tsbShapes.DropDownOpening += new System.EventHandler(this.tsbShapes_DropDownOpening);
			this.tsbShapes.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsbShapes_DropDownItemClicked);
			// 
			// tsbImage
			// 
			this.tsbImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbImage.Image = global::EditModule.Properties.Resources.Control_PictureBox;
			resources.ApplyResources(this.tsbImage, "tsbImage");
			this.tsbImage.Name = "tsbImage";
			this.tsbImage.Click += new System.EventHandler(this.tsbImage_Click);
			// 
			// tsbFlipVertically
			// 
			this.tsbFlipVertically.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbFlipVertically.Image = global::EditModule.Properties.Resources.Control_FlipVertical;
			resources.ApplyResources(this.tsbFlipVertically, "tsbFlipVertically");
			this.tsbFlipVertically.Name = "tsbFlipVertically";
			this.tsbFlipVertically.Click += new System.EventHandler(this.tsbFlipVertically_Click);
			// 
			// tsbFlipHorizontally
			// 
			this.tsbFlipHorizontally.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbFlipHorizontally.Image = global::EditModule.Properties.Resources.Control_FlipHorizontal;
			resources.ApplyResources(this.tsbFlipHorizontally, "tsbFlipHorizontally");
			this.tsbFlipHorizontally.Name = "tsbFlipHorizontally";
			this.tsbFlipHorizontally.Click += new System.EventHandler(this.tsbFlipHorizontally_Click);
			// 
			// tsbRotate
			// 
			this.tsbRotate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			// The split button holds three rotations as drop-down items, while its face acts on
			// its own.
			this.tsbRotate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbRotateLeft90,
            this.tsbRotateRight90,
            this.tsbRotate180});
			this.tsbRotate.Image = global::EditModule.Properties.Resources.Control_RotateLeft90;
			resources.ApplyResources(this.tsbRotate, "tsbRotate");
			this.tsbRotate.Name = "tsbRotate";
			// Pressing the face of the split button runs the same handler as the rotate-left-90
			// item, matching the face image set above.
			this.tsbRotate.ButtonClick += new System.EventHandler(this.tsbRotateLeft90_Click);
			// 
			// tsbRotateLeft90
			// 
			this.tsbRotateLeft90.Image = global::EditModule.Properties.Resources.Control_RotateLeft90;
			resources.ApplyResources(this.tsbRotateLeft90, "tsbRotateLeft90");
			this.tsbRotateLeft90.Name = "tsbRotateLeft90";
			this.tsbRotateLeft90.Click += new System.EventHandler(this.tsbRotateLeft90_Click);
			// 
			// tsbRotateRight90
			// 
			this.tsbRotateRight90.Image = global::EditModule.Properties.Resources.Control_RotateRight90;
			resources.ApplyResources(this.tsbRotateRight90, "tsbRotateRight90");
			this.tsbRotateRight90.Name = "tsbRotateRight90";
			this.tsbRotateRight90.Click += new System.EventHandler(this.tsbRotateRight90_Click);
			// 
			// tsbRotate180
			// 
			this.tsbRotate180.Image = global::EditModule.Properties.Resources.Control_Rotate180;
			resources.ApplyResources(this.tsbRotate180, "tsbRotate180");
			this.tsbRotate180.Name = "tsbRotate180";
			this.tsbRotate180.Click += new System.EventHandler(this.tsbRotate180_Click);
			// 
			// tsbLineWidth
			// 
			this.tsbLineWidth.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbLineWidth.Image = global::EditModule.Properties.Resources.LineStyle;
			resources.ApplyResources(this.tsbLineWidth, "tsbLineWidth");
			this.tsbLineWidth.Name = "tsbLineWidth";
			this.tsbLineWidth.Click += new System.EventHandler(this.tsbLineWidth_Click);
			// 
			// tsbPolySides
			// 
			this.tsbPolySides.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbPolySides.Image = global::EditModule.Properties.Resources.Control_SetSides;
			resources.ApplyResources(this.tsbPolySides, "tsbPolySides");
			this.tsbPolySides.Name = "tsbPolySides";
			this.tsbPolySides.Click += new System.EventHandler(this.tsbPolySides_Click);
			// 
			// tsbNUDRange
			// 
			this.tsbNUDRange.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbNUDRange.Image = global::EditModule.Properties.Resources.Control_NumericUpDown;
			resources.ApplyResources(this.tsbNUDRange, "tsbNUDRange");
			this.tsbNUDRange.Name = "tsbNUDRange";
			this.tsbNUDRange.Click += new System.EventHandler(this.tsbNUDRange_Click);
			// 
			// tsdbBarcodeOptions
			// 
			this.tsdbBarcodeOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsdbBarcodeOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiBarcodeDataEditor,
            this.tsmItemBarcodeStretch,
            this.toolStripSeparator16,
            this.tsmiBarcodeCenter,
            this.tsmiBarcodeLeft,
            this.tsmiBarcodeRight});
			this.tsdbBarcodeOptions.Image = global::EditModule.Properties.Resources.BarCodeHS;
			resources.ApplyResources(this.tsdbBarcodeOptions, "tsdbBarcodeOptions");
			this.tsdbBarcodeOptions.Name = "tsdbBarcodeOptions";
			// 
			// tsmiBarcodeDataEditor
			// 
			this.tsmiBarcodeDataEditor.Image = global::EditModule.Properties.Resources.barcode_data_editor;
			this.tsmiBarcodeDataEditor.Name = "tsmiBarcodeDataEditor";
			resources.ApplyResources(this.tsmiBarcodeDataEditor, "tsmiBarcodeDataEditor");
			// The toolbar's barcode data editor uses tsbEditBarcode_Click, while the context menu
			// entry uses tsmiEditBarcode_Click. The two are separate handlers.
			this.tsmiBarcodeDataEditor.Click += new System.EventHandler(this.tsbEditBarcode_Click);
			// 
			// tsmItemBarcodeStretch
			// 
			this.tsmItemBarcodeStretch.Image = global::EditModule.Properties.Resources.barcode_stretch_to_fit;
			this.tsmItemBarcodeStretch.Name = "tsmItemBarcodeStretch";
			resources.ApplyResources(this.tsmItemBarcodeStretch, "tsmItemBarcodeStretch");
			// Shared with barcodeScalingToolStripMenuItem in the context menu, so the handler is
			// reached from either menu and must not depend on which item raised it.
			this.tsmItemBarcodeStretch.Click += new System.EventHandler(this.barcodeScalingToolStripMenuItem_Click);
			// 
			// toolStripSeparator16
			// 
			this.toolStripSeparator16.Name = "toolStripSeparator16";
			resources.ApplyResources(this.toolStripSeparator16, "toolStripSeparator16");
			// 
			// tsmiBarcodeCenter
			// 
			this.tsmiBarcodeCenter.Name = "tsmiBarcodeCenter";
			resources.ApplyResources(this.tsmiBarcodeCenter, "tsmiBarcodeCenter");
			// The three barcode alignment items reuse the context menu's handlers, so toolbar and
			// context menu act the same way.
			this.tsmiBarcodeCenter.Click += new System.EventHandler(this.barcodeCenterToolStripMenuItem_Click);
			// 
			// tsmiBarcodeLeft
			// 
			this.tsmiBarcodeLeft.Name = "tsmiBarcodeLeft";
			resources.ApplyResources(this.tsmiBarcodeLeft, "tsmiBarcodeLeft");
			this.tsmiBarcodeLeft.Click += new System.EventHandler(this.barcodeLeftToolStripMenuItem_Click);
			// 
			// tsmiBarcodeRight
			// 
			this.tsmiBarcodeRight.Name = "tsmiBarcodeRight";
			resources.ApplyResources(this.tsmiBarcodeRight, "tsmiBarcodeRight");
			this.tsmiBarcodeRight.Click += new System.EventHandler(this.barcodeRightToolStripMenuItem_Click);
			// 
			// tsbTransparent
			// 
			this.tsbTransparent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbTransparent, "tsbTransparent");
			this.tsbTransparent.Name = "tsbTransparent";
			// CheckOnClick is not set on this button, so its Checked state changes only if code
			// assigns it.
			this.tsbTransparent.Click += new System.EventHandler(this.tsbTransparent_Click);
			// 
			// tsbNegative
			// 
			this.tsbNegative.CheckOnClick = true;
			this.tsbNegative.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbNegative, "tsbNegative");
			this.tsbNegative.Name = "tsbNegative";
			this.tsbNegative.Click += new System.EventHandler(this.tsbNegative_Click);
			// 
			// tsbMultiline
			// 
			this.tsbMultiline.CheckOnClick = true;
			this.tsbMultiline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbMultiline, "tsbMultiline");
			this.tsbMultiline.Name = "tsbMultiline";
			this.tsbMultiline.Click += new System.EventHandler(this.tsbMultiline_Click);
			// 
			// tssbAlignment
			// 
			this.tssbAlignment.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tssbAlignment.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.alignLeftToolStripMenuItem,
            this.alignCenterToolStripMenuItem,
            this.alignRightToolStripMenuItem});
			resources.ApplyResources(this.tssbAlignment, "tssbAlignment");
			this.tssbAlignment.Name = "tssbAlignment";
			// The alignment drop-down has no Click handler of its own. DropDownOpening lets the
			// items be refreshed before the list is shown.
			this.tssbAlignment.DropDownOpening += new System.EventHandler(this.tssbAlignment_DropDownOpening);
			// 
			// alignLeftToolStripMenuItem
			// 
			resources.ApplyResources(this.alignLeftToolStripMenuItem, "alignLeftToolStripMenuItem");
			this.alignLeftToolStripMenuItem.Name = "alignLeftToolStripMenuItem";
			this.alignLeftToolStripMenuItem.Click += new System.EventHandler(this.alignLeftToolStripMenuItem_Click);
			// 
			// alignCenterToolStripMenuItem
			// 
			resources.ApplyResources(this.alignCenterToolStripMenuItem, "alignCenterToolStripMenuItem");
			this.alignCenterToolStripMenuItem.Name = "alignCenterToolStripMenuItem";
			this.alignCenterToolStripMenuItem.Click += new System.EventHandler(this.alignCenterToolStripMenuItem_Click);
			// 
			// alignRightToolStripMenuItem
			// 
			resources.ApplyResources(this.alignRightToolStripMenuItem, "alignRightToolStripMenuItem");
			this.alignRightToolStripMenuItem.Name = "alignRightToolStripMenuItem";
			this.alignRightToolStripMenuItem.Click += new System.EventHandler(this.alignRightToolStripMenuItem_Click);
			// 
			// tsbTextScale
			// 
			this.tsbTextScale.CheckOnClick = true;
			this.tsbTextScale.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbTextScale, "tsbTextScale");
			this.tsbTextScale.Name = "tsbTextScale";
			this.tsbTextScale.Click += new System.EventHandler(this.tsbTextScale_Click);
			// 
			// ssStatusBar
			// 
			this.ssStatusBar.GripMargin = new System.Windows.Forms.Padding(0);
			this.ssStatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslBlinkMessage,
            this.tsslArtifactSize,
            this.tsslArtifactPos,
            this.tsslCursorPos});
			resources.ApplyResources(this.ssStatusBar, "ssStatusBar");
			this.ssStatusBar.Name = "ssStatusBar";
			// No sizing grip. The form has no border and cannot be resized by dragging anyway.
			this.ssStatusBar.SizingGrip = false;
			// 
			// tsslBlinkMessage
			// 
			resources.ApplyResources(this.tsslBlinkMessage, "tsslBlinkMessage");
			// All status labels use zero margins, so the left borders of the size, position and
			// cursor labels sit right against their neighbours.
			this.tsslBlinkMessage.Margin = new System.Windows.Forms.Padding(0);
			this.tsslBlinkMessage.Name = "tsslBlinkMessage";
			this.tsslBlinkMessage.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			// Spring makes the message label take all width left over, which pushes the other
			// three labels to the right end. Overflow Never keeps it on the bar when space runs
			// out.
			this.tsslBlinkMessage.Spring = true;
			// 
			// tsslArtifactSize
			// 
			resources.ApplyResources(this.tsslArtifactSize, "tsslArtifactSize");
			this.tsslArtifactSize.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			// Each status field carries its own image from the project resources. Padding adds two
			// pixels between the left border and that image.
			this.tsslArtifactSize.Image = global::EditModule.Properties.Resources.StatusArtifactSize;
			this.tsslArtifactSize.Margin = new System.Windows.Forms.Padding(0);
			this.tsslArtifactSize.Name = "tsslArtifactSize";
			this.tsslArtifactSize.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
			// 
			// tsslArtifactPos
			// 
			resources.ApplyResources(this.tsslArtifactPos, "tsslArtifactPos");
			this.tsslArtifactPos.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.tsslArtifactPos.Image = global::EditModule.Properties.Resources.StatusArtifactPos;
			this.tsslArtifactPos.Margin = new System.Windows.Forms.Padding(0);
			this.tsslArtifactPos.Name = "tsslArtifactPos";
			this.tsslArtifactPos.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
			// 
			// tsslCursorPos
			// 
			resources.ApplyResources(this.tsslCursorPos, "tsslCursorPos");
			this.tsslCursorPos.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.tsslCursorPos.Image = global::EditModule.Properties.Resources.StatusRulerCursorPos;
			this.tsslCursorPos.Margin = new System.Windows.Forms.Padding(0);
			this.tsslCursorPos.Name = "tsslCursorPos";
			this.tsslCursorPos.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
			// 
			// tlpEditor
			// 
			resources.ApplyResources(this.tlpEditor, "tlpEditor");
			// The ruler column and row are 22 pixels, the canvas takes the rest. Set here because
			// Mono cannot set LayoutSettings from resources.
			this.tlpEditor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22F));
			this.tlpEditor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpEditor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
			this.tlpEditor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			// A 2x2 grid. The top ruler sits in column 1 row 0, the canvas in column 1 row 1 and
			// the left ruler in column 0 row 1, leaving cell 0,0 as an empty corner. The rulers
			// line up with the canvas only while the column and row sizes from the resources match
			// the ruler thickness.
			this.tlpEditor.Controls.Add(this.rlrTop, 1, 0);
			this.tlpEditor.Controls.Add(this.pScrollWindow, 1, 1);
			this.tlpEditor.Controls.Add(this.rlrLeft, 0, 1);
			this.tlpEditor.Name = "tlpEditor";
			// 
			// mnuLabelDesigner
			// 
			this.mnuLabelDesigner.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem});
			resources.ApplyResources(this.mnuLabelDesigner, "mnuLabelDesigner");
			this.mnuLabelDesigner.Name = "mnuLabelDesigner";
			// 
			// editToolStripMenuItem
			// 
			this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectAllToolStripMenuItem});
			// MatchOnly means this Edit item is not added when menus merge. Its children are
			// merged into a target item whose text matches, and if no item matches they are not
			// shown.
			this.editToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
			this.editToolStripMenuItem.Name = "editToolStripMenuItem";
			resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
			// 
			// selectAllToolStripMenuItem
			// 
			this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
			resources.ApplyResources(this.selectAllToolStripMenuItem, "selectAllToolStripMenuItem");
			this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
			// 
			// rlrTop
			// 
			resources.ApplyResources(this.rlrTop, "rlrTop");
			this.rlrTop.BackColor = System.Drawing.SystemColors.Window;
			this.rlrTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.rlrTop.ForeColor = System.Drawing.SystemColors.WindowText;
			this.rlrTop.Name = "rlrTop";
			this.rlrTop.TabStop = false;
			// The top ruler reports cursor and artifact changes through its own events. The left
			// ruler has a separate pair of handlers for the other axis.
			this.rlrTop.RulerCursorChanged += new RulerUI.Ruler.RulerCursorEventHandler(this.rlrTop_RulerCursorChanged);
			this.rlrTop.RulerArtifactChanged += new System.EventHandler(this.rlrTop_RulerArtifactChanged);
			// 
			// pScrollWindow
			// 
			this.pScrollWindow.AllowDrop = true;
			resources.ApplyResources(this.pScrollWindow, "pScrollWindow");
			this.pScrollWindow.BackColor = System.Drawing.Color.Silver;
			this.pScrollWindow.Name = "pScrollWindow";
			// Scroll is raised when the panel scrolls, which is the point where the rulers'
			// offsets can be kept in step with the canvas.
			this.pScrollWindow.Scroll += new System.Windows.Forms.ScrollEventHandler(this.pScrollWindow_Scroll);
			this.pScrollWindow.DragDrop += new System.Windows.Forms.DragEventHandler(this.pScrollWindow_DragDrop);
			this.pScrollWindow.DragEnter += new System.Windows.Forms.DragEventHandler(this.pScrollWindow_DragEnter);
			// 
			// rlrLeft
			// 
			resources.ApplyResources(this.rlrLeft, "rlrLeft");
			this.rlrLeft.BackColor = System.Drawing.SystemColors.Window;
			this.rlrLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.rlrLeft.ForeColor = System.Drawing.SystemColors.WindowText;
			this.rlrLeft.Name = "rlrLeft";
			this.rlrLeft.TabStop = false;
			this.rlrLeft.RulerCursorChanged += new RulerUI.Ruler.RulerCursorEventHandler(this.rlrLeft_RulerCursorChanged);
			this.rlrLeft.RulerArtifactChanged += new System.EventHandler(this.rlrLeft_RulerArtifactChanged);
			// 
			// lvControls
			// 
			resources.ApplyResources(this.lvControls, "lvControls");
			this.lvControls.BackColor = System.Drawing.Color.White;
			this.lvControls.ForeColor = System.Drawing.Color.Black;
			this.lvControls.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			// With HideSelection false, the chosen tool stays highlighted after focus moves to the
			// canvas. MultiSelect false allows only one tool at a time.
			this.lvControls.HideSelection = false;
			this.lvControls.MultiSelect = false;
			this.lvControls.Name = "lvControls";
			// TabStop is off, so keyboard focus moves past the tool list.
			this.lvControls.TabStop = false;
			this.ttPanel.SetToolTip(this.lvControls, resources.GetString("lvControls.ToolTip"));
			// Leaving the compatibility flag off uses the standard state-image behaviour of the
			// list view.
			this.lvControls.UseCompatibleStateImageBehavior = false;
			this.lvControls.View = System.Windows.Forms.View.SmallIcon;
			// ItemActivate fires on activation, a double click or Enter by default, while
			// SelectedIndexChanged fires on every selection change, including deselection. The
			// handlers must cope with an empty selection.
			this.lvControls.ItemActivate += new System.EventHandler(this.lvControls_ItemActivate);
			this.lvControls.SelectedIndexChanged += new System.EventHandler(this.lvControls_SelectedIndexChanged);
			// 
			// cmsControls
			// 
			this.cmsControls.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fontToolStripMenuItemTop,
            this.fontInInchesToolStripMenuItem,
            this.toolStripSeparator4,
            this.setImageToolStripMenuItem,
            this.flipVerticallyToolStripMenuItem,
            this.flipHorizontallyToolStripMenuItem,
            this.rotateToolStripMenuItem,
            this.shapesToolStripMenuItem,
            this.setLineWidthToolStripMenuItem,
            this.setPolygonSidesToolStripMenuItem,
            this.setRangeToolStripMenuItem,
            this.editDropDownItemsToolStripMenuItem,
            this.editBarcodeToolStripMenuItem,
            this.setTextToolStripMenuItem,
            this.toolStripSeparator1,
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.toolStripSeparator7,
            this.centerHorizontallyToolStripMenuItem,
            this.centerVerticallyToolStripMenuItem,
            this.toolStripSeparator2,
            this.bringToFrontToolStripMenuItem,
            this.sendToBackToolStripMenuItem,
            this.toolStripSeparator5,
            this.setLocationToolStripMenuItem,
            this.transparentToolStripMenuItem,
            this.negativeToolStripMenuItem,
            this.multilineToolStripMenuItem,
            this.alignmentToolStripMenuItem,
            this.textScalingToolStripMenuItem,
            this.incrementToolToolStripMenuItem,
            this.barcodeScalingToolStripMenuItem,
            this.barcodeAlignmentToolStripMenuItem,
            this.propertiesToolStripMenuItem});
			this.cmsControls.Name = "cmsControls";
			resources.ApplyResources(this.cmsControls, "cmsControls");
			// 
			// propertiesToolStripMenuItem
			// 
			// The tool settings dialog (frmToolSettings) for the selected items.
			this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
			resources.ApplyResources(this.propertiesToolStripMenuItem, "propertiesToolStripMenuItem");
			this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);
			// 
			// fontToolStripMenuItemTop
			// 
			resources.ApplyResources(this.fontToolStripMenuItemTop, "fontToolStripMenuItemTop");
			this.fontToolStripMenuItemTop.Name = "fontToolStripMenuItemTop";
			this.fontToolStripMenuItemTop.Click += new System.EventHandler(this.fontToolStripMenuItem_Click);
			// 
			// fontInInchesToolStripMenuItem
			// 
			resources.ApplyResources(this.fontInInchesToolStripMenuItem, "fontInInchesToolStripMenuItem");
			this.fontInInchesToolStripMenuItem.Name = "fontInInchesToolStripMenuItem";
			this.fontInInchesToolStripMenuItem.Click += new System.EventHandler(this.fontInInchesToolStripMenuItem_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
			// 
			// setImageToolStripMenuItem
			// 
			this.setImageToolStripMenuItem.Image = global::EditModule.Properties.Resources.Control_PictureBox;
			resources.ApplyResources(this.setImageToolStripMenuItem, "setImageToolStripMenuItem");
			this.setImageToolStripMenuItem.Name = "setImageToolStripMenuItem";
			this.setImageToolStripMenuItem.Click += new System.EventHandler(this.setImageToolStripMenuItem_Click);
			// 
			// flipVerticallyToolStripMenuItem
			// 
			this.flipVerticallyToolStripMenuItem.Image = global::EditModule.Properties.Resources.Control_FlipVertical;
			resources.ApplyResources(this.flipVerticallyToolStripMenuItem, "flipVerticallyToolStripMenuItem");
			this.flipVerticallyToolStripMenuItem.Name = "flipVerticallyToolStripMenuItem";
			this.flipVerticallyToolStripMenuItem.Click += new System.EventHandler(this.flipVerticallyToolStripMenuItem_Click);
			// 
			// flipHorizontallyToolStripMenuItem
			// 
			this.flipHorizontallyToolStripMenuItem.Image = global::EditModule.Properties.Resources.Control_FlipHorizontal;
			resources.ApplyResources(this.flipHorizontallyToolStripMenuItem, "flipHorizontallyToolStripMenuItem");
			this.flipHorizontallyToolStripMenuItem.Name = "flipHorizontallyToolStripMenuItem";
			this.flipHorizontallyToolStripMenuItem.Click += new System.EventHandler(this.flipHorizontallyToolStripMenuItem_Click);
			// 
			// rotateToolStripMenuItem
			// 
			this.rotateToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rotateLeft90ToolStripMenuItem,
            this.rotateRight90ToolStripMenuItem,
            this.rotate180ToolStripMenuItem});
			this.rotateToolStripMenuItem.Image = global::EditModule.Properties.Resources.Control_RotateLeft90;
			resources.ApplyResources(this.rotateToolStripMenuItem, "rotateToolStripMenuItem");
			this.rotateToolStripMenuItem.Name = "rotateToolStripMenuItem";
			// 
			// rotateLeft90ToolStripMenuItem
			// 
			this.rotateLeft90ToolStripMenuItem.Image = global::EditModule.Properties.Resources.Control_RotateLeft90;
			resources.ApplyResources(this.rotateLeft90ToolStripMenuItem, "rotateLeft90ToolStripMenuItem");
			this.rotateLeft90ToolStripMenuItem.Name = "rotateLeft90ToolStripMenuItem";
			this.rotateLeft90ToolStripMenuItem.Click += new System.EventHandler(this.rotateLeft90ToolStripMenuItem_Click);
			// 
			// rotateRight90ToolStripMenuItem
			// 
			this.rotateRight90ToolStripMenuItem.Image = global::EditModule.Properties.Resources.Control_RotateRight90;
			resources.ApplyResources(this.rotateRight90ToolStripMenuItem, "rotateRight90ToolStripMenuItem");
			this.rotateRight90ToolStripMenuItem.Name = "rotateRight90ToolStripMenuItem";
			this.rotateRight90ToolStripMenuItem.Click += new System.EventHandler(this.rotateRight90ToolStripMenuItem_Click);
			// 
			// rotate180ToolStripMenuItem
			// 
			this.rotate180ToolStripMenuItem.Image = global::EditModule.Properties.Resources.Control_Rotate180;
			resources.ApplyResources(this.rotate180ToolStripMenuItem, "rotate180ToolStripMenuItem");
			this.rotate180ToolStripMenuItem.Name = "rotate180ToolStripMenuItem";
			this.rotate180ToolStripMenuItem.Click += new System.EventHandler(this.rotate180ToolStripMenuItem_Click);
			// 
			// shapesToolStripMenuItem
			// 
			this.shapesToolStripMenuItem.Image = global::EditModule.Properties.Resources.ThumbnailLoadingHS;
			resources.ApplyResources(this.shapesToolStripMenuItem, "shapesToolStripMenuItem");
			this.shapesToolStripMenuItem.Name = "shapesToolStripMenuItem";
			// No drop-down items are added here, so this event only fires for items put into
			// DropDownItems at run time.
			this.shapesToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.shapesToolStripMenuItem_DropDownItemClicked);
			// 
			// setLineWidthToolStripMenuItem
			// 
			this.setLineWidthToolStripMenuItem.Image = global::EditModule.Properties.Resources.LineStyle;
			resources.ApplyResources(this.setLineWidthToolStripMenuItem, "setLineWidthToolStripMenuItem");
			this.setLineWidthToolStripMenuItem.Name = "setLineWidthToolStripMenuItem";
			this.setLineWidthToolStripMenuItem.Click += new System.EventHandler(this.setLineWidthToolStripMenuItem_Click);
			// 
			// setPolygonSidesToolStripMenuItem
			// 
			this.setPolygonSidesToolStripMenuItem.Image = global::EditModule.Properties.Resources.Control_SetSides;
			this.setPolygonSidesToolStripMenuItem.Name = "setPolygonSidesToolStripMenuItem";
			resources.ApplyResources(this.setPolygonSidesToolStripMenuItem, "setPolygonSidesToolStripMenuItem");
			this.setPolygonSidesToolStripMenuItem.Click += new System.EventHandler(this.setPolygonSidesToolStripMenuItem_Click);
			// 
			// setRangeToolStripMenuItem
			// 
			this.setRangeToolStripMenuItem.Image = global::EditModule.Properties.Resources.Control_NumericUpDown;
			resources.ApplyResources(this.setRangeToolStripMenuItem, "setRangeToolStripMenuItem");
			this.setRangeToolStripMenuItem.Name = "setRangeToolStripMenuItem";
			this.setRangeToolStripMenuItem.Click += new System.EventHandler(this.setRangeToolStripMenuItem_Click);
			// 
			// editDropDownItemsToolStripMenuItem
			// 
			this.editDropDownItemsToolStripMenuItem.Image = global::EditModule.Properties.Resources.HtmlBalanceBracesHS;
			resources.ApplyResources(this.editDropDownItemsToolStripMenuItem, "editDropDownItemsToolStripMenuItem");
			this.editDropDownItemsToolStripMenuItem.Name = "editDropDownItemsToolStripMenuItem";
			this.editDropDownItemsToolStripMenuItem.Click += new System.EventHandler(this.editDropDownItemsToolStripMenuItem_Click);
			// 
			// editBarcodeToolStripMenuItem
			// 
			this.editBarcodeToolStripMenuItem.Image = global::EditModule.Properties.Resources.BarCodeHS;
			this.editBarcodeToolStripMenuItem.Name = "editBarcodeToolStripMenuItem";
			resources.ApplyResources(this.editBarcodeToolStripMenuItem, "editBarcodeToolStripMenuItem");
			// This entry calls tsmiEditBarcode_Click, which is not the handler used by the
			// toolbar's barcode data editor.
			this.editBarcodeToolStripMenuItem.Click += new System.EventHandler(this.tsmiEditBarcode_Click);
			// 
			// setTextToolStripMenuItem
			// 
			this.setTextToolStripMenuItem.Image = global::EditModule.Properties.Resources.Control_TextBox;
			resources.ApplyResources(this.setTextToolStripMenuItem, "setTextToolStripMenuItem");
			this.setTextToolStripMenuItem.Name = "setTextToolStripMenuItem";
			this.setTextToolStripMenuItem.Click += new System.EventHandler(this.setTextToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// cutToolStripMenuItem
			// 
			resources.ApplyResources(this.cutToolStripMenuItem, "cutToolStripMenuItem");
			this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
			this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
			// 
			// copyToolStripMenuItem
			// 
			resources.ApplyResources(this.copyToolStripMenuItem, "copyToolStripMenuItem");
			this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
			this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
			// 
			// deleteToolStripMenuItem
			// 
			this.deleteToolStripMenuItem.Image = global::EditModule.Properties.Resources.DeleteHS;
			this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
			resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
			this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
			// 
			// centerHorizontallyToolStripMenuItem
			// 
			resources.ApplyResources(this.centerHorizontallyToolStripMenuItem, "centerHorizontallyToolStripMenuItem");
			this.centerHorizontallyToolStripMenuItem.Name = "centerHorizontallyToolStripMenuItem";
			this.centerHorizontallyToolStripMenuItem.Click += new System.EventHandler(this.centerHorizontallyToolStripMenuItem_Click);
			// 
			// centerVerticallyToolStripMenuItem
			// 
			resources.ApplyResources(this.centerVerticallyToolStripMenuItem, "centerVerticallyToolStripMenuItem");
			this.centerVerticallyToolStripMenuItem.Name = "centerVerticallyToolStripMenuItem";
			this.centerVerticallyToolStripMenuItem.Click += new System.EventHandler(this.centerVerticallyToolStripMenuItem_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// bringToFrontToolStripMenuItem
			// 
			resources.ApplyResources(this.bringToFrontToolStripMenuItem, "bringToFrontToolStripMenuItem");
			this.bringToFrontToolStripMenuItem.Name = "bringToFrontToolStripMenuItem";
			this.bringToFrontToolStripMenuItem.Click += new System.EventHandler(this.bringToFrontToolStripMenuItem_Click);
			// 
			// sendToBackToolStripMenuItem
			// 
			resources.ApplyResources(this.sendToBackToolStripMenuItem, "sendToBackToolStripMenuItem");
			this.sendToBackToolStripMenuItem.Name = "sendToBackToolStripMenuItem";
			this.sendToBackToolStripMenuItem.Click += new System.EventHandler(this.sendToBackToolStripMenuItem_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
			// 
			// setLocationToolStripMenuItem
			// 
			resources.ApplyResources(this.setLocationToolStripMenuItem, "setLocationToolStripMenuItem");
			this.setLocationToolStripMenuItem.Name = "setLocationToolStripMenuItem";
			// The entry named setLocation is wired to setPositionToolStripMenuItem_Click.
			this.setLocationToolStripMenuItem.Click += new System.EventHandler(this.setPositionToolStripMenuItem_Click);
			// 
			// transparentToolStripMenuItem
			// 
			this.transparentToolStripMenuItem.Checked = true;
			this.transparentToolStripMenuItem.CheckOnClick = true;
			this.transparentToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.transparentToolStripMenuItem, "transparentToolStripMenuItem");
			this.transparentToolStripMenuItem.Name = "transparentToolStripMenuItem";
			this.transparentToolStripMenuItem.Click += new System.EventHandler(this.transparentToolStripMenuItem_Click);
			// 
			// negativeToolStripMenuItem
			// 
			this.negativeToolStripMenuItem.CheckOnClick = true;
			resources.ApplyResources(this.negativeToolStripMenuItem, "negativeToolStripMenuItem");
			this.negativeToolStripMenuItem.Name = "negativeToolStripMenuItem";
			this.negativeToolStripMenuItem.Click += new System.EventHandler(this.negativeToolStripMenuItem_Click);
			// 
			// multilineToolStripMenuItem
			// 
			resources.ApplyResources(this.multilineToolStripMenuItem, "multilineToolStripMenuItem");
			this.multilineToolStripMenuItem.Name = "multilineToolStripMenuItem";
			this.multilineToolStripMenuItem.Click += new System.EventHandler(this.multilineToolStripMenuItem_Click);
			// 
			// alignmentToolStripMenuItem
			// 
			this.alignmentToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiLeft,
            this.tsmiCenter,
            this.tsmiRight});
			resources.ApplyResources(this.alignmentToolStripMenuItem, "alignmentToolStripMenuItem");
			this.alignmentToolStripMenuItem.Name = "alignmentToolStripMenuItem";
			// 
			// tsmiLeft
			// 
			resources.ApplyResources(this.tsmiLeft, "tsmiLeft");
			this.tsmiLeft.Name = "tsmiLeft";
			this.tsmiLeft.Click += new System.EventHandler(this.tsmiLeft_Click);
			// 
			// tsmiCenter
			// 
			resources.ApplyResources(this.tsmiCenter, "tsmiCenter");
			this.tsmiCenter.Name = "tsmiCenter";
			this.tsmiCenter.Click += new System.EventHandler(this.tsmiCenter_Click);
			// 
			// tsmiRight
			// 
			resources.ApplyResources(this.tsmiRight, "tsmiRight");
			this.tsmiRight.Name = "tsmiRight";
			this.tsmiRight.Click += new System.EventHandler(this.tsmiRight_Click);
			// 
			// textScalingToolStripMenuItem
			// 
			resources.ApplyResources(this.textScalingToolStripMenuItem, "textScalingToolStripMenuItem");
			this.textScalingToolStripMenuItem.Name = "textScalingToolStripMenuItem";
			this.textScalingToolStripMenuItem.Click += new System.EventHandler(this.textScalingToolStripMenuItem_Click);
			// 
			// incrementToolToolStripMenuItem
			// 
			this.incrementToolToolStripMenuItem.Checked = true;
			this.incrementToolToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.incrementToolToolStripMenuItem.Image = global::EditModule.Properties.Resources.Control_AutoIncrement;
			resources.ApplyResources(this.incrementToolToolStripMenuItem, "incrementToolToolStripMenuItem");
			this.incrementToolToolStripMenuItem.Name = "incrementToolToolStripMenuItem";
			this.incrementToolToolStripMenuItem.Click += new System.EventHandler(this.incrementToolToolStripMenuItem_Click);
			// 
			// barcodeScalingToolStripMenuItem
			// 
			this.barcodeScalingToolStripMenuItem.Name = "barcodeScalingToolStripMenuItem";
			resources.ApplyResources(this.barcodeScalingToolStripMenuItem, "barcodeScalingToolStripMenuItem");
			this.barcodeScalingToolStripMenuItem.Click += new System.EventHandler(this.barcodeScalingToolStripMenuItem_Click);
			// 
			// barcodeAlignmentToolStripMenuItem
			// 
			this.barcodeAlignmentToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.barcodeCenterToolStripMenuItem,
            this.barcodeLeftToolStripMenuItem,
            this.barcodeRightToolStripMenuItem});
			this.barcodeAlignmentToolStripMenuItem.Name = "barcodeAlignmentToolStripMenuItem";
			resources.ApplyResources(this.barcodeAlignmentToolStripMenuItem, "barcodeAlignmentToolStripMenuItem");
			// 
			// barcodeCenterToolStripMenuItem
			// 
			this.barcodeCenterToolStripMenuItem.Name = "barcodeCenterToolStripMenuItem";
			resources.ApplyResources(this.barcodeCenterToolStripMenuItem, "barcodeCenterToolStripMenuItem");
			this.barcodeCenterToolStripMenuItem.Click += new System.EventHandler(this.barcodeCenterToolStripMenuItem_Click);
			// 
			// barcodeLeftToolStripMenuItem
			// 
			this.barcodeLeftToolStripMenuItem.Name = "barcodeLeftToolStripMenuItem";
			resources.ApplyResources(this.barcodeLeftToolStripMenuItem, "barcodeLeftToolStripMenuItem");
			this.barcodeLeftToolStripMenuItem.Click += new System.EventHandler(this.barcodeLeftToolStripMenuItem_Click);
			// 
			// barcodeRightToolStripMenuItem
			// 
			this.barcodeRightToolStripMenuItem.Name = "barcodeRightToolStripMenuItem";
			resources.ApplyResources(this.barcodeRightToolStripMenuItem, "barcodeRightToolStripMenuItem");
			this.barcodeRightToolStripMenuItem.Click += new System.EventHandler(this.barcodeRightToolStripMenuItem_Click);
			// 
			// frmLabelDesigner
			// 
			this.AllowDrop = true;
			// "$this" is the resource key for the form itself. The explicit settings below
			// override any values it loads.
			resources.ApplyResources(this, "$this");
			// Font-based scaling resizes the controls when the system font or DPI differs from
			// design time.
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ButtonFace;
			// No control box, no border and no taskbar entry, opening maximized. The window has no
			// title bar and no system buttons, so it can only be closed from code, which passes
			// through FormClosing.
			this.ControlBox = false;
			// Controls added later sit further back in z-order and are docked first. Any docked
			// menu, status bar and toolbar therefore claim their edges before tlpEditor, added
			// first, fills the space left.
			this.Controls.Add(this.tlpEditor);
			this.Controls.Add(this.pToolbox);
			this.Controls.Add(this.tsControl);
			this.Controls.Add(this.ssStatusBar);
			this.Controls.Add(this.mnuLabelDesigner);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			// Naming the main menu strip is what lets it take part in menu merging with a parent
			// window.
			this.MainMenuStrip = this.mnuLabelDesigner;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmLabelDesigner";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			// FormClosing can cancel the close. Load runs before the form is first shown and Shown
			// right after, so work that needs final sizes belongs in Shown.
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmLabelDesigner_FormClosing);
			this.Load += new System.EventHandler(this.frmLabelDesigner_Load);
			this.Shown += new System.EventHandler(this.frmLabelDesigner_Shown);
			// ClientSizeChanged fires on every size change, including the change to the maximized
			// size at start-up.
			this.ClientSizeChanged += new System.EventHandler(this.frmLabelDesigner_ClientSizeChanged);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.pScrollWindow_DragDrop);
			// ResumeLayout(false) re-enables layout without running it. The PerformLayout calls
			// that follow run one pass per container after all children are in place.
			this.cmsLabel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tbZoom)).EndInit();
			this.pToolbox.ResumeLayout(false);
			this.pToolbox.PerformLayout();
			this.pnlToolbox.ResumeLayout(false);
			this.pnlToolbox.PerformLayout();
			this.tsControl.ResumeLayout(false);
			this.tsControl.PerformLayout();
			this.ssStatusBar.ResumeLayout(false);
			this.ssStatusBar.PerformLayout();
			// The grid gets no separate PerformLayout call. It is laid out as part of the form's
			// PerformLayout on the last line.
			this.tlpEditor.ResumeLayout(false);
			this.mnuLabelDesigner.ResumeLayout(false);
			this.mnuLabelDesigner.PerformLayout();
			this.cmsControls.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
