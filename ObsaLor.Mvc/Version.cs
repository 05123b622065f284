using System;

namespace ObsaLor.Mvc {
    /// <summary>
    /// Latest currently equals Elvelix_2_1_0.
    /// </summary>
    public class Version {
        public const string Latest = "Elvelix 2.1.0";
        public const string Elvelix_2_1_0 = "Elvelix 2.1.0";
    }
}
