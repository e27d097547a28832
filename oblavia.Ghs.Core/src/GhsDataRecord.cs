namespace oblavia.Ghs.Core
{
  using System.ComponentModel;
  
  /// <summary>
  /// This class represents all the properties of a GHSItem.
  /// </summary>
  public class GhsDataRecord : DataRecord
  {
    #region Public Properties
    
    /// <summary>
    /// Gets or sets the name.
    /// </summary>
    /// <value>The name.</value>
    [DisplayName("Name")]
    public string Name
    {
      get;
      set;
    }
    
    /// <summary>
    /// Gets or sets the un number.
    /// </summary>
    /// <value>The un number.</value>
    [DisplayName("UN Number")]
    public string UNNumber
    {
      // The registry numbers are plain text with no format check, so null, empty or malformed
      // values are stored as given.
      get; 
      set;
    }

    /// <summary>
    /// Gets or sets the CAS number.
    /// </summary>
    /// <value>The CAS number.</value>
    [DisplayName("CAS Number")]
    public string CASNumber
    {
      get;
      set;
    }
    
    /// <summary>
    /// Gets or sets the EC number.
    /// </summary>
    /// <value>The EC number.</value>
    [DisplayName("EC Number")]
    public string ECNumber
    {
      get;
      set;
    }
    
    #endregion
    
    #region Public Methods
    
    /// <summary>
    /// Initializes a new instance of the GhsDataRecord class.
    /// </summary>
    /// <param name="id">ID.</param>
    public GhsDataRecord( int id )
    {
      // Only the id is set here; Name, UNNumber, CASNumber and ECNumber start as null until
      // assigned.
      base.Id = id;
    }
    #endregion
  }
}
