using oblavia.LabelData;
using System;
using System.Collections;

namespace oblavia
{
	/// <summary>
	/// Personal protective equipment item
	/// </summary>
	public class PpeItem
	{
		/// <summary>
		/// The name is fixed at construction and has no setter.
		/// </summary>
		string name="";
		string text;
		bool required=false;

		public string Name
		{
			get{return name;}
		}

		public override string ToString()
		{
			return text;
		}

		public string Text
		{
			get{return text;}
			set{text=value;}
		}

		public bool Required
		{
			get{return required;}
			set{required=value;}
		}

		/// <summary>
		/// Text starts as an empty string here, so ToString never returns null for items built this
		/// way.
		/// </summary>
		public PpeItem(string name)
		{
			this.name=name;
			this.text=string.Empty;
		}

		/// <summary>
		/// Text is not set in this overload and stays null, so ToString returns null until Text is
		/// assigned.
		/// </summary>
		public PpeItem(string name, bool required)
		{
			this.name=name;
			this.required=required;
		}

		public PpeItem(string name, bool required, string text)
		{
			this.name=name;
			this.required=required;
			this.text=text;
		}
	}

	/// <summary>
	/// Arc Flash Label
	/// </summary>
	public class ArcFlashLabel:Label
	{		
		#region overrides

		private int m_Language_ID=-1;
		private string m_Language=string.Empty;
		private Hashtable ppeItems = new Hashtable();

		public int Language_ID
		{
			get{return m_Language_ID;}
			set{m_Language_ID=value;}
		}

		public string Language{
			get {return m_Language;}
			set {m_Language=value;}
		}
        #endregion
		
		#region Fields

		/// <summary>
		/// Application protective equipment field.
		/// </summary>
		public string ProtectiveEquipment
		{
			// Convert.ToString turns a null stored value into an empty string, so these string
			// fields read as empty when unset.
			get{return Convert.ToString(this["protectiveEq"]) ?? string.Empty;}
			set{this["protectiveEq"]=value;}
		}

		/// <summary>
		/// Project
		/// </summary>
		public string Project
		{
			get{return Convert.ToString(this["project"]) ?? string.Empty;}
			set{this["project"]=value;}
		}

		/// <summary>
		/// Arc Flash BusName field.
		/// </summary>
		public string BusName
		{
			get{return Convert.ToString(this["busName"]) ?? string.Empty;}
			set{this["busName"]=value;}
		}

		/// <summary>
		/// Protective equipment items of the label.
		/// </summary>
		public Hashtable PPEItems{
			get{
				// Only the constructors store the table and there is no setter. If the stored
				// value is ever replaced by something other than a Hashtable, this returns null.
				return this["ppeItems"] as Hashtable;
			}
		}

		/// <summary>
		/// Arc FlashPPEOther field.
		/// </summary>
		public string PPEOther
		{
			get{return Convert.ToString(this["ppeOther"]) ?? string.Empty;}
			set{this["ppeOther"]=value;}
		}


		/// <summary>
		/// Arc FlashMinArcRatingPPE field.
		/// </summary>
		public string MinArcRatingPPE
		{
			get{return Convert.ToString(this["min_arc_rating_ppe"]) ?? string.Empty;}
			set{this["min_arc_rating_ppe"]=value;}
		}

		/// <summary>
		/// Arc Flash WorkingDistance field.
		/// </summary>
		public string WorkingDistance
		{
			get{return Convert.ToString(this["working_distance"]) ?? string.Empty;}
			set{this["working_distance"]=value;}
		}

		/// <summary>
		/// Arc Flash PPEClass field.
		/// </summary>
		public string PPEClass
		{
			get{return Convert.ToString(this["ppeClass"]) ?? string.Empty;}
			set{this["ppeClass"]=value;}
		}

		/// <summary>
		/// Arc Flash Comments field.
		/// </summary>
		public string Comments
		{
			get{return Convert.ToString(this["comments"]) ?? string.Empty;}
			set{this["comments"]=value;}
		}

		/// <summary>
		/// Arc Flash ProhibitedApproachBoundary field.
		/// </summary>
		public string ProhibitedApproachBoundary
		{
			get{return Convert.ToString(this["prohibitedAB"]) ?? string.Empty;}
			set{this["prohibitedAB"]=value;}
		}

		/// <summary>
		/// Arc Flash RestrictedApproachBoundary field.
		/// </summary>
		public string RestrictedApproachBoundary
		{
			get{return Convert.ToString(this["restrictedAB"]) ?? string.Empty;}
			set{this["restrictedAB"]=value;}
		}

		/// <summary>
		/// Arc Flash LimitedApproachBoundary field.
		/// </summary>
		public string LimitedApproachBoundary
		{
			get{return Convert.ToString(this["limitedAB"]) ?? string.Empty;}
			set{this["limitedAB"]=value;}
		}

		/// <summary>
		/// Arc Flash Condition field.
		/// </summary>
		public string Condition
		{
			get{return Convert.ToString(this["condition"]) ?? string.Empty;}
			set{this["condition"]=value;}
		}

		/// <summary>
		/// Arc Flash VAC field.
		/// </summary>
		public string VAC
		{
			get{return Convert.ToString(this["vac"]) ?? string.Empty;}
			set{this["vac"]=value;}
		}

		/// <summary>
		/// Arc Flash IsAC field. 1 when not set.
		/// </summary>
		public int IsAC
		{
			get{
				if(this["is_ac"]!=null)
				{
					// A stored value that Convert.ToInt32 cannot handle throws here rather than
					// falling back to 1.
					return Convert.ToInt32(this["is_ac"]);
				}
				else
				{
					return 1;
				}
			}
			set{this["is_ac"]=value;}
		}

		/// <summary>
		/// Arc Flash Date Of Assessment field.
		/// </summary>
		public DateTime DateOfAssessment
		{
			// When no date is stored, each read returns the current time, so two reads of an unset
			// label can differ and nothing is saved until the setter runs.
			get{if(this["date_of_assessment"]!=null)
				{	return Convert.ToDateTime(this["date_of_assessment"]);
				}
				else
				{	return DateTime.Now;
				}

			}
			set{this["date_of_assessment"]=value;}
		}

		/// <summary>
		/// Arc Flash Boundary field.
		/// </summary>
		public string Boundary
		{
			get{return Convert.ToString(this["boundary"]) ?? string.Empty;}
			set{this["boundary"]=value;}
		}

		/// <summary>
		/// Arc Flash Rating field.
		/// </summary>
		public string Rating
		{
			get{return Convert.ToString(this["rating"]) ?? string.Empty;}
			set{this["rating"]=value;}
		}

		/// <summary>
		/// Arc Flash EquipmentID field.
		/// </summary>
		public string EquipmentID
		{
			get{return Convert.ToString(this["equipmentId"]) ?? string.Empty;}
			set{this["equipmentId"]=value;}
		}

		/// <summary>
		/// Arc Flash Category field.
		/// </summary>
		public string Category
		{
			get{return Convert.ToString(this["category"]) ?? string.Empty;}
			set{this["category"]=value;}
		}

		/// <summary>
		/// Arc Flash DangerLevel ID field. 
		/// </summary>
		public int DangerLevel
		{
			get{
				// An unset value reads as 0, because Convert.ToInt32 turns null into 0; a value it
				// cannot convert throws.
				return Convert.ToInt32(this["danger_level"]);
			}
			set{this["danger_level"]=value;}
		}

        /// <summary>
        /// Arc Flash ShowCategory ID field. 
        /// </summary>
        public int ShowCategory
        {
            get
            {
                // Unset reads as 0, as with DangerLevel.
                return Convert.ToInt32(this["show_category"]);
            }
            set { this["show_category"] = value; }
        }

        #endregion

		#region methods

        /// <summary>
        /// Initialize the Arc Flash Label using IsAC=1 as default.
        /// </summary>
        /// <param name="w">Width</param>
        /// <param name="h">Height</param>
        /// <param name="l">landscape</param>
        public ArcFlashLabel(int w, int h, bool l): base(w,h,l)
		{
            // Both constructors store the table and IsAC so that a fresh label already holds them,
            // rather than relying on the IsAC getter's fallback.
            this["ppeItems"] = new Hashtable();
            this.IsAC = 1;
		}

		/// <summary>
		/// Blank empty Arc Flash label
		/// </summary>
		public ArcFlashLabel()
            : base(0, 0, false)
		{
            this["ppeItems"] = new Hashtable();
            this.IsAC = 1;
		}

		/// <summary>
		/// Get a blank empty Arc Flash label
		/// </summary>
        /// <returns>ArcFlashLabel</returns>
		public static ArcFlashLabel getBlank()
		{
			return new ArcFlashLabel();
		}

		/// <summary>
		/// Get an Arc Flash label with the dimensions and layout of another one
		/// </summary>
        /// <param name="lbl">The other Arc Flash label to copy dimensions and layout.</param>
		/// <returns></returns>
		public static ArcFlashLabel getBlank(ArcFlashLabel lbl)
		{
			// Only width, height and orientation are carried over, and none of the label's field
			// values. A null label throws here.
			return new ArcFlashLabel(lbl.Width,lbl.Height,lbl.Landscape);
		}

		#endregion methods
	}
}
