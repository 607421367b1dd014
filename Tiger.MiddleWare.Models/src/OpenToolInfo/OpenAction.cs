/*
 * Attribute that carries a key, a display name, an ordering index and a branch-open flag. The
 * constructor sets all four, and they stay writable afterwards.
 */
using System;

namespace Tiger.MiddleWare.Models.OpenToolInfo
{
    public class OpenAction : Attribute
    {
        public OpenAction(string key, string name, int index, bool isBranchOpen)
        {
            this.Key = key;
            this.Name = name;
            this.Index = index;
            this.IsBranchOpen = isBranchOpen;
        }

        public string Key { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// The index is stored as given, with no range check.
        /// </summary>
        public int Index { get; set; }

        public bool IsBranchOpen { get; set; }
    }
}
