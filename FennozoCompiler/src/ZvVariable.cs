/*
 * Holds one class variable as a type string and a name string.
 */
using System;

namespace Fennozo.Compiler
{
    public class ZvVariable
    {
        private string type;
        private string name;
        public string Type { get => type; set => type = value; }
        public string Name { get => name; set => name = value; }
    }
}
