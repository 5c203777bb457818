using System.Collections.Generic;

namespace PELTERA.STAN_Print.IO
{
    /// <summary>
    /// The fields of the line last split.
    /// </summary>
    public class csv
    {
        public List<string> Values { get; set; }
    }
}
