// Stands for Silverlight's System.Runtime.InteropServices.Automation.AutomationFactory, which
// creates COM automation objects for trusted out-of-browser applications. On .NET the object is
// made from its ProgID through COM; where COM has no such class (Mono, Linux) it throws.
namespace System.Runtime.InteropServices.Automation
{
    public static class AutomationFactory
    {
        public static object CreateObject(string progId)
        {
            var type = Type.GetTypeFromProgID(progId);
            if (type == null)
                throw new COMException("No COM class is registered for " + progId + ".");
            return Activator.CreateInstance(type);
        }
    }
}
