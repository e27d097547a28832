/*
 * Holds one supplier's Id, name, postal address and phone numbers as freely settable properties,
 * and joins them into single-line text. Equality and hashing use the Id alone. GetFullContactInfo
 * and GetAddress both build their text with string.Format, where blank fields still leave their
 * separating spaces.
 */
namespace oblavia.Ghs.Core
{
	public class GhsSupplier
	{
        #region Fields

        /// <summary>
        /// -1 is the starting Id for instances built with the parameterless constructor, so two
        /// such instances are equal under Equals until an Id is set.
        /// </summary>
        private int m_Id = -1;
        private string m_Name;
        private string m_Address1;
        private string m_Address2;
        private string m_City;
        private string m_State;
        private string m_PostalCode;
        private string m_Country;
        private string m_Telephone;
        private string m_Fax;
        private string m_EmergencyPhone;

        #endregion
        #region Properties

        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string Address1
        {
            get { return m_Address1; }
            set { m_Address1 = value; }
        }

        public string Address2
        {
            get { return m_Address2; }
            set { m_Address2 = value; }
        }

        public string City
        {
            get { return m_City; }
            set { m_City = value; }
        }

        public string State
        {
            get { return m_State; }
            set { m_State = value; }
        }

        public string Country
        {
            get { return m_Country; }
            set { m_Country = value; }
        }

        public string PostalCode
        {
            get { return m_PostalCode; }
            set { m_PostalCode = value; }
        }

        public string Telephone
        {
            get { return m_Telephone; }
            set { m_Telephone = value; }
        }

        public string Fax
        {
            get { return m_Fax; }
            set { m_Fax = value; }
        }

        public string EmergencyPhone
        {
            get { return m_EmergencyPhone; }
            set { m_EmergencyPhone = value; }
        }

        #endregion
        #region Constructors

        public GhsSupplier() { }

        /// <summary>
        /// Copies each argument straight into its field with no null or range checks.
        /// </summary>
        public GhsSupplier(int id, string name, string address1, string address2, string city, string state, string postalCode, string country, string telephone, string fax, string emergencyPhone)
        {
            m_Id = id;
            m_Name = name;
            m_Address1 = address1;
            m_Address2 = address2;
            m_City = city;
            m_State = state;
            m_PostalCode = postalCode;
            m_Country = country;
            m_Telephone = telephone;
            m_Fax = fax;
            m_EmergencyPhone = emergencyPhone;
        }
        #endregion
        #region Methods

        /// <summary>
        /// The text form is the name alone, which is null when no name has been set.
        /// </summary>
        public override string ToString()
        {
            return m_Name;
        }

        /// <summary>
        /// Only the Id is compared, so two suppliers with Id 5 are equal even if every other field
        /// differs.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is GhsSupplier && ((GhsSupplier)obj).m_Id == m_Id;
        }

        /// <summary>
        /// Returning the Id keeps hashes consistent with Equals. Changing Id while the object sits
        /// in a hash-based collection leaves it filed under its old hash.
        /// </summary>
        public override int GetHashCode()
        {
            return m_Id;
        }

        public string GetFullContactInfo()
        {
            string info = "{0} {1} {2} {3}, {4} {5} {6} {7}";
            string contactString;
            // The last slot takes EmergencyPhone, or Telephone when EmergencyPhone is null or
            // empty. With only Name "Acme" and City "Oslo" set, the result is Acme, three spaces,
            // Oslo, a comma, then four spaces.
            contactString = string.Format(info, m_Name, m_Address1, m_Address2, m_City, m_State, m_PostalCode, m_Country, string.IsNullOrEmpty(m_EmergencyPhone) ? m_Telephone : m_EmergencyPhone);
            // A null or empty Name gives an empty string whatever the other fields hold.
            if (contactString == "   ,   " || string.IsNullOrEmpty(m_Name))
            {
                return string.Empty;
            }
            else
            {
                return contactString;
            }
        }

        public string GetAddress()
        {
            string info = "{0} {1} {2}, {3} {4} {5}";
            // Same layout without name and phone: Address1, Address2 and City before the comma,
            // then State, PostalCode and Country after it.
            string addressString = string.Format(info, m_Address1, m_Address2, m_City, m_State, m_PostalCode, m_Country);
            if (addressString == "  ,   ")
            {
                return string.Empty;
            }
            else
            {
                return addressString;
            }
        }
        #endregion
    }
}
