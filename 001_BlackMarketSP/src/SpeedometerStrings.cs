// The half-circle speedometer's own named strings (missing from the first commit): only the members it calls, each
// the plainest value its name implies.
namespace RM
{
    public static class Funcs
    {
        public static string BRAKE() => "BRAKE";
        public static string KMH() => "km/h";
        public static string MPH() => "mph";
        public static string REV() => "REV";
        public static string STRING() => "STRING";
    }
}
