// Stand-in for the ADSI type library (activeds.tlb, interop assembly Interop.ActiveDs): the large
// integer that ADSI hands out for directory values of the LargeInteger syntax (pwdLastSet,
// accountExpires, maxPwdAge), as its high and low 32-bit halves.
namespace ActiveDs
{
    public interface IADsLargeInteger
    {
        int HighPart { get; set; }

        int LowPart { get; set; }
    }

    public class LargeInteger : IADsLargeInteger
    {
        public LargeInteger()
        {
        }

        public LargeInteger(long value)
        {
            HighPart = (int)(value >> 32);
            LowPart = (int)(value & 0xFFFFFFFF);
        }

        public int HighPart { get; set; }

        public int LowPart { get; set; }
    }
}
