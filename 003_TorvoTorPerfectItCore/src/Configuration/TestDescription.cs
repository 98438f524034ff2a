/*
 * Holds a singular and a plural wording as two independent settable strings.
 */
using System.Diagnostics.CodeAnalysis;

namespace TorvoTor.PerfectIt.Core.Configuration
{
    public class TestDescription
    {
        public TestDescription()
        { }

	    public string Singular { get; set; }

	    public string Plural { get; set; }
	}
}
