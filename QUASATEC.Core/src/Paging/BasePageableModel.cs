/*
 * Holds page metadata as plain settable values; unlike Paginate, HasPrevious and HasNext are
 * stored here rather than derived from Index.
 */
using QUASATEC.Core.Interfaces;

namespace QUASATEC.Core.Paging
{
    public class BasePageableModel : IModel
    {
        public int Index { get; set; }      
        public int Size { get; set; }       
        public int Count { get; set; } 
        public int Pages { get; set; }  
        public bool HasPrevious { get; set; }  
        public bool HasNext { get; set; }  
    }
}
