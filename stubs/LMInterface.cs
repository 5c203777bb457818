// Stand-in for the licence server's client LM.LMInterface, which XSectionMainInterface holds and
// releases. No licence server is here: the stand-in always refuses (ReturnLicense returns false),
// and nothing acquires a licence.
namespace LM
{
    public class LMInterface
    {
        public bool ReturnLicense()
        {
            return false;
        }
    }
}
