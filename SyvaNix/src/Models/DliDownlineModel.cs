/*
 * Groups downline rows under a data id with an ASAP flag, starting as an empty id, an empty list
 * and false.
 */
using System.Collections.Generic;

namespace SyvaNix.Models
{
    public class DliDownlineModel
    {
        public string DataId { get; set; }
        public List<Rep0FastalkRowModel> Rows { get; set; }
        public bool IsAsap { get; set; }

        public DliDownlineModel()
        {
            DataId = "";
            Rows = new List<Rep0FastalkRowModel>();
            IsAsap = false;
        }
    }
}
