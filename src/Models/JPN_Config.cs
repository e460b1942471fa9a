/*
 * Holds the same four values in two shapes: GEE_DETAIL keeps both dates as strings inside a
 * GEE_CONFIG list, while GEE_CONFIGDTO holds them as DateTime values.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ORCA_Bridge.Models
{
    public class GEE_DETAIL
    {
        public string GEE { get; set; }
        public string GGGEE { get; set; }
        public string START_DATE { get; set; }
        public string END_DATE { get; set; }
    }

    public class GEE_CONFIG
    {
        public List<GEE_DETAIL> GEE_DETAILS { get; set; }
    }

    public class GEE_CONFIGDTO
    {
        public string gee { get; set; }
        public string gggee { get; set; }
        public DateTime startDate { get; set; }
        /// <summary>
        /// Nullable, so an absent end date stays null, unlike startDate, which is never null.
        /// </summary>
        public DateTime? endDate { get; set; }
    }
}
