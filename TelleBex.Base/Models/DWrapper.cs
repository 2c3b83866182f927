/*
 * Generic holder for a JSON object whose d property holds a list of T.
 */
using System.Collections.Generic;

namespace TelleBex.Base.Models
{
    public class DWrapper<T>
    {
        public List<T> d { get; set; }
    }
}
