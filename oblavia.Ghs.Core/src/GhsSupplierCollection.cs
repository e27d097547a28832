/*
 * A collection of GhsSupplier items, with all behaviour inherited from GhsObservableCollection.
 */
namespace oblavia.Ghs.Core
{
	public class GhsSupplierCollection :  GhsObservableCollection<GhsSupplier>
	{
        #region Constructors

        public GhsSupplierCollection() { }

        #endregion
    }
}
