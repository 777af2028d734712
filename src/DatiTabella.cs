/*
 * Holds one table as a jagged header array plus a list of row arrays, indexed by row position.
 */
using System;
using System.Collections.Generic;

namespace MelraRen
{
    [Serializable]
    public class DatiTabella
    {
        public string[][] intestazione;
        public List<string[]> righe = new List<string[]>();
        public string[] this[int index]
        {
            get { return righe[index]; }
            set { righe[index] = value; }
        }

    }
}
