// Shared by the ad-network stand-ins: the setting ADS_NO_FILL (a comma list of admob, unity,
// chartboost) makes those networks answer "no fill"; any other request fills at once.
using System;
using System.Linq;

static class AdNetwork
{
    internal static bool NoFill(string network) =>
        (Environment.GetEnvironmentVariable("ADS_NO_FILL") ?? "").Split(',').Select(s => s.Trim()).Contains(network);

    internal static void Show(string network, string ad) => Console.WriteLine(ad + (NoFill(network) ? ": no fill" : " shown"));
}
