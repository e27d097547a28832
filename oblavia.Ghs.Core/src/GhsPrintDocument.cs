using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using EditModule;

namespace oblavia.Ghs.Core
{
	/// <summary>
	/// Prints one GHS label: one page the size of the label's layout (cPanel print units are
	/// hundredths of an inch), drawn by the layout itself, moved by the printer offset. Before
	/// printing it checks the filled layout and raises Validating: text too long for a main
	/// element (product identifier, signal word, hazard or precautionary statements), more
	/// pictograms than the layout has slots, text too long for any other element. A handler
	/// that sets Cancel stops the print.
	/// </summary>
	public class GhsPrintDocument : PrintDocument
	{
		#region Nested types

		public enum ValidationSeverity
		{
			MajorText,
			MinorText,
			InsufficientSymbols
		}

		public class ValidationEventArgs : CancelEventArgs
		{
			private ValidationSeverity m_Severity;
			private string[] m_InvalidElements;

			public ValidationEventArgs(ValidationSeverity severity, string[] invalidElements)
			{
				m_Severity = severity;
				m_InvalidElements = invalidElements;
			}

			public ValidationSeverity Severity
			{
				get { return m_Severity; }
			}

			/// <summary>The names of the elements concerned.</summary>
			public string[] InvalidElements
			{
				get { return m_InvalidElements; }
			}
		}

		public delegate void ValidationEventHandler(object sender, ValidationEventArgs e);

		#endregion

		#region Fields

		private static readonly string[] MAJOR_ELEMENTS = { "ProductIdentifier", "SignalWord", "HazardStatements", "PrecautionaryStatements" };

		private GhsLabel m_Label;
		private cPanel m_PrintLabel;
		private PointF m_Offset;

		public event ValidationEventHandler Validating;

		#endregion

		public GhsPrintDocument(GhsLabel label, cPanel printLabel, PointF offset)
		{
			m_Label = label;
			m_PrintLabel = printLabel;
			m_Offset = offset;
			DocumentName = label.ProductName;
			DefaultPageSettings.PaperSize = new PaperSize("GHS Label", printLabel.PrintWidth, printLabel.PrintHeight);
			DefaultPageSettings.Landscape = false;
			DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
			// Handlers rather than overrides: a copy that carries the document's events (as
			// frmPrintPreview prints on Mono) checks and draws the same label.
			BeginPrint += new PrintEventHandler(GhsPrintDocument_BeginPrint);
			PrintPage += new PrintPageEventHandler(GhsPrintDocument_PrintPage);
		}

		public GhsLabel Label
		{
			get { return m_Label; }
		}

		/// <summary>
		/// Runs the checks in order of severity; the first cancelled one stops the print.
		/// </summary>
		private void GhsPrintDocument_BeginPrint(object sender, PrintEventArgs e)
		{
			if (e.Cancel)
			{
				return;
			}

			List<string> major = new List<string>();
			List<string> minor = new List<string>();
			int slots = 0;
			foreach (Control ctrl in m_PrintLabel.Controls)
			{
				if (ctrl is cPictureBox && ctrl.Name.StartsWith("HazardSymbol"))
				{
					slots++;
				}
				cTransparentLabelBase lbl = ctrl as cTransparentLabelBase;
				if (lbl != null && !string.IsNullOrEmpty(lbl.PrintText) && lbl.PrintFont != null && lbl.IsTruncated)
				{
					if (System.Array.IndexOf(MAJOR_ELEMENTS, ctrl.Name) != -1)
					{
						major.Add(ctrl.Name);
					}
					else
					{
						minor.Add(ctrl.Name);
					}
				}
			}

			if (major.Count > 0 && RaiseValidating(ValidationSeverity.MajorText, major.ToArray()))
			{
				e.Cancel = true;
				return;
			}
			if (m_Label.HazardSymbols.Count > slots && RaiseValidating(ValidationSeverity.InsufficientSymbols, new string[0]))
			{
				e.Cancel = true;
				return;
			}
			if (minor.Count > 0 && RaiseValidating(ValidationSeverity.MinorText, minor.ToArray()))
			{
				e.Cancel = true;
			}
		}

		/// <summary>Returns true when a handler cancelled.</summary>
		private bool RaiseValidating(ValidationSeverity severity, string[] elements)
		{
			if (Validating == null)
			{
				return false;
			}
			ValidationEventArgs args = new ValidationEventArgs(severity, elements);
			Validating(this, args);
			return args.Cancel;
		}

		/// <summary>
		/// Draws the layout at the page origin plus the offset. The layout's elements sit at 0.96
		/// of their print size on screen, hence the 1/0.96 scale.
		/// </summary>
		private void GhsPrintDocument_PrintPage(object sender, PrintPageEventArgs e)
		{
			e.Graphics.TranslateTransform(m_Offset.X, m_Offset.Y);
			e.Graphics.ScaleTransform(1.0416666f, 1.0416666f);
			m_PrintLabel.Print(e.Graphics);
			e.HasMorePages = false;
		}
	}
}
