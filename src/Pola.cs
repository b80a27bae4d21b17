/*
 * Holds a WF-MAG document's number, remarks and custom fields pole1 to pole10 as plain strings,
 * with no logic of its own; the tests read it from WfMag.PobierzPola.
 */
namespace pp
{
    /// <summary>
    /// Numer, uwagi i pola własne dokumentu WF-MAG
    /// </summary>
    public class Pola
    {
        public string numer { get; set; }
        public string uwagi { get; set; }
        public string pole1 { get; set; }
        public string pole2 { get; set; }
        public string pole3 { get; set; }
        public string pole4 { get; set; }
        public string pole5 { get; set; }
        public string pole6 { get; set; }
        public string pole7 { get; set; }
        public string pole8 { get; set; }
        public string pole9 { get; set; }
        public string pole10 { get; set; }
    }
}
