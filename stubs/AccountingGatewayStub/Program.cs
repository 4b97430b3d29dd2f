// Stand-in for the accounting gateway service, which can't be had here: not the real service.
using System;
using System.Threading;

namespace GALREVAN.AccountingGateway.Stub
{
    /// <summary>
    /// Starts the stand-in: dotnet run -- &lt;url&gt; &lt;publicKey&gt;, until stopped.
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            new AccountingGatewayStub(args[0], args[1]).Start();
            Console.WriteLine("Accounting gateway stand-in listening on " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
