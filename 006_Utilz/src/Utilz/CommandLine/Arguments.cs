using System;
using System.Collections.Specialized;
using System.Text.RegularExpressions;


namespace Utilz.CommandLine
{
    // Variable number of arguments
    public class Arguments
    {

        // Variables
        private StringDictionary Parameters;
        /// <summary>
        /// Number of raw arguments, not the number of parsed parameters.
        /// </summary>
        public int Length ;
        // Constructor
        public Arguments(string[] Args)
        {
            Length = Args.Length;
            Parameters = new StringDictionary();
            // The split limit of 3 means only the first separator after the name splits. "/a:b:c"
            // gives the name "a" and the value "b:c". A leading "-", "--" or "/" yields an empty
            // first part, which is why a bare switch gives 2 parts.
            Regex Spliter = new Regex(@"^-{1,2}|^/|=|:",
            RegexOptions.IgnoreCase | RegexOptions.Compiled);
            // Strips one optional quote at each end. The two quotes do not have to match.
            Regex Remover = new Regex(@"^['""]?(.*?)['""]?$",
            RegexOptions.IgnoreCase | RegexOptions.Compiled);


            string Parameter = null;
            string[] Parts;

            // Valid parameters forms:
            // {-,/,--}param{ ,=,:}((",')value(",'))
            // Examples: -param1 value1 --param2 /param3:"Test-:-work" 
            //   /param4=happy -param5 '--=nice=--'
            foreach (string Txt in Args)
            {
                // Look for new parameters (-,/ or --) and a
                // possible enclosed value (=,:). A word without the prefix is a value, even
                // when it holds a colon or equals sign, such as a drive path or an address.
                Parts = Txt.StartsWith("-") || Txt.StartsWith("/") ? Spliter.Split(Txt, 3) : new string[] { Txt };
                // A word with no prefix gives one part, a bare switch two parts, and a switch with
                // an inline value three parts.
                switch (Parts.Length)
                {
                    // Found a value (for the last parameter 
                    // found (space separator))
                    case 1:
                        if (Parameter != null)
                        {
                            // When a name repeats, the first value wins and later ones are
                            // dropped.
                            if (!Parameters.ContainsKey(Parameter))
                            {
                                Parts[0] = Remover.Replace(Parts[0], "$1");
                                Parameters.Add(Parameter, Parts[0]);
                            }

                            // A switch takes at most one separate value word. A further plain word
                            // is skipped.
                            Parameter = null;
                        }
                        // else Error: no parameter waiting for a value (skipped)
                        break;

                    // Found just a parameter
                    case 2:
                        // The last parameter still waiting. 
                        // With no value, set it to true.
                        if (Parameter != null)
                        {
                            // A switch followed directly by another switch is a flag and gets the
                            // value "true".
                            if (!Parameters.ContainsKey(Parameter))
                                Parameters.Add(Parameter, "true");
                        }
                        Parameter = Parts[1];
                        break;

                    // Parameter with enclosed value
                    case 3:
                        // The last parameter still waiting. 
                        // With no value, set it to true.
                        if (Parameter != null)
                        {
                            if (!Parameters.ContainsKey(Parameter))
                                Parameters.Add(Parameter, "true");
                        }
                        Parameter = Parts[1];

                        // Remove possible enclosing characters (",')
                        if (!Parameters.ContainsKey(Parameter))
                        {
                            Parts[2] = Remover.Replace(Parts[2], "$1");
                            Parameters.Add(Parameter, Parts[2]);
                        }
                        Parameter = null;
                        break;
                }
            }
            // In case a parameter is still waiting
            if (Parameter != null)
            {
                if (!Parameters.ContainsKey(Parameter))
                    Parameters.Add(Parameter, "true");
            }
        }
        // Retrieve a parameter value if it exists 
        // (overloading member operator ())
        public string this[string Param]
        {
            get
            {
                // Returns null for a missing name. StringDictionary keys are not case-sensitive.
                return (Parameters[Param]);
            }
        }
    }

}
