namespace gpcommon.CommittedMasterData
{
    /// <summary>
    /// Names of the master data schema's equipment table.
    /// </summary>
    public class cSchemaEquipment
    {
        /// <summary>
        /// Column names of the equipment table; ToString gives the name.
        /// </summary>
        public enum GPEquipmentColumns
        {
            equipmentid
        }
    }
}
