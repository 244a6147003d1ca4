namespace Meter { static class Program { static void Main() { } } }
