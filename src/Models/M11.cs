/*
 * Plain data models for import screen settings: an M12_IMPORT or M12_SCREEN row carries a DATA
 * block whose PARAM lists describe keys and formats, and list wrapper classes hold collections of
 * rows and detail select items. Only INSURRANCES and INSUARRANCE_GROUP set values in constructors,
 * so every other reference property is null until assigned.
 */
using System.Collections.Generic;
using ORCA_Bridge.Utilities;

namespace ORCA_Bridge.Models
{
    public class LST_REGISTER_USER
    {
        public SortableBindingList<M12_IMPORT> lstM12_IMPORT { get; set; }
    }

    /// <summary>
    /// Has the same fields as M12_SCREEN plus FORMAT_XML and its own list of detail select items.
    /// </summary>
    public class M12_IMPORT
    {
        public string SCREEN_ID { get; set; }
        public string CATEGORIES_ID { get; set; }
        public string CATEGORIES_API_ID { get; set; }
        public string SCREEN_NAME { get; set; }
        public string EXTEND { get; set; }
        public string SCRIPT_FILE { get; set; }
        public string NAME_FILE { get; set; }
        public string STATUS_CHECK { get; set; }
        public string FORMAT_CSV { get; set; }
        public string FORMAT_XML { get; set; }
        public DATA DATA { get; set; }
        /// <summary>
        /// ENCODING and WRITE_MODE are ints, so they read as 0 until set.
        /// </summary>
        public int ENCODING { get; set; }
        public int WRITE_MODE { get; set; }
        public List<DB_M12_Detail_Select_Item> lstDB_M12_Detail_Select_Item { get; set; }
    }

    public class INSURRANCES
    {
        /// <summary>
        /// Starts with an empty list, so groups can be added without a null check.
        /// </summary>
        public INSURRANCES()
        {
            GROUPS = new List<INSUARRANCE_GROUP>();
        }
        public List<INSUARRANCE_GROUP> GROUPS { get; set; }
    }

    public class INSUARRANCE_GROUP
    {
        public INSUARRANCE_GROUP()
        {
            // Defaults to "NONE", so a new group has a type even when none is assigned.
            GROUP_TYPE = "NONE";
        }
        public string GROUP_NUMBER { get; set; }
        public string GROUP_NAME { get; set; }
        public string GROUP_TYPE { get; set; }
        public string GROUP_CODE { get; set; }
    }

    public class LST_M12_SCREEN
    {
        public List<M12_SCREEN>  lstM12_SCREEN {get; set;}
    }

    public class M12_SCREEN
    {
        public string SCREEN_ID { get; set; }
        public string CATEGORIES_ID { get; set; }
        public string CATEGORIES_API_ID { get; set; }
        public string SCREEN_NAME { get; set; }
        public string EXTEND { get; set; }
        public string SCRIPT_FILE { get; set; }
        public string NAME_FILE { get; set; }
        public string STATUS_CHECK { get; set; }
        public string FORMAT_CSV { get; set; }
        public int ENCODING { get; set; }
        public int WRITE_MODE { get; set; }
        public DATA DATA { get; set; }
    }

    public class LST_M12_Detail_Select_Item
    {
        public List<DB_M12_Detail_Select_Item> lstM12_Detail_Select_Item { get; set; }
    }

    public class DB_M12_Detail_Select_Item
    {
        public string SCREEN_ID { get; set; }
        public string ORDER_ITEM { get; set; }
        public string KEY { get; set; }
        public string DESCRIPTION { get; set; }
        public string KEY_FORMAT { get; set; }
    }

    /// <summary>
    /// PARAMS and PARAMS_FILE_CSV are separate lists of the same PARAM type, and either can be null
    /// independently of the other.
    /// </summary>
    public class DATA
    {
        public string PATH { get; set; }
        public string NAME { get; set; }
        public List<PARAM> PARAMS { get; set; }
        public List<PARAM> PARAMS_FILE_CSV { get; set; }
    }

    public class PARAM
    {
        /// <summary>
        /// Needed explicitly: declaring the two-argument constructor removes the implicit one, and
        /// new PARAM() would not compile without this.
        /// </summary>
        public PARAM() { }
        /// <summary>
        /// Sets only KEY and FORMAT; BEGIN_EXTEND, END_EXTEND and BEGIN_BRIDGE stay null.
        /// </summary>
        public PARAM(string key, string format)
        {
            KEY = key;
            FORMAT = format;
        }
        public string KEY { get; set; }
        public string FORMAT { get; set; }
        public string BEGIN_EXTEND { get; set; }
        public string END_EXTEND { get; set; }
        public string BEGIN_BRIDGE { get; set; }
    }
}
