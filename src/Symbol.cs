/*
 * Serializable holder of a symbol's codes, title and sector; MKTCODE defaults to "REG".
 */
using System;

namespace Selvaria
{
    [Serializable]
    public class Symbol
    {
        public string code;
        public string Title,CFSELG;
        public string Sector;
        public string MKTCODE = "REG";
        public string SCODE;
    }
}
