using System;
using System.Threading;

namespace JALVIREN.KUGI2015.Http
{
    public static class Program
    {
        /// <summary>
        /// Starts the host on the URL given as the first argument, or on localhost port 8080, and
        /// runs until stopped.
        /// </summary>
        public static void Main(string[] args)
        {
            var url = args.Length > 0 ? args[0] : "http://localhost:8080/";
            new AppHost().Init().Start(url);
            Console.WriteLine("Listening on " + url);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
