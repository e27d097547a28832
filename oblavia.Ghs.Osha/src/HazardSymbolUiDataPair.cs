using EditModule;
using oblavia.Ghs.Core;

namespace oblavia.Ghs.Osha
{
	/// <summary>
	/// A pictogram slot of a layout with the label's pictogram that goes in it.
	/// </summary>
	public class HazardSymbolUiDataPair
	{
		private cPictureBox m_Ui;
		private GhsHazardSymbol m_Data;

		public HazardSymbolUiDataPair(cPictureBox ui, GhsHazardSymbol data)
		{
			m_Ui = ui;
			m_Data = data;
		}

		public cPictureBox Ui
		{
			get { return m_Ui; }
		}

		public GhsHazardSymbol Data
		{
			get { return m_Data; }
		}
	}
}
