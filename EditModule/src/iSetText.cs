/*
 * Contract for setting an item's text together with a font scale factor.
 */
namespace EditModule
{
	public interface iSetText
	{
		void SetText(string text, float fontScale);
	}
}
