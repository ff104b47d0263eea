// Starts the example's scenes as a new run of the game would: every static back to its first
// value, a new data folder, the ad-list stand-in behind the proxy setting. Then runs the example's
// typed commands and returns what they print.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    public static string Data;

    static Game() {
        string dir = Path.Combine(AppContext.BaseDirectory, "../../../../stubs/AdListServer");
        int port = AdListServer.Start(Path.Combine(dir, "ads.xml"), Path.Combine(dir, "images"), 0);
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
    }

    /// <summary>Given the data folder of an earlier start, a restart on the same data.</summary>
    public static string Start(string adsNoFill = "", string data = null) {
        Data = data ?? Directory.CreateTempSubdirectory().FullName;
        Environment.SetEnvironmentVariable("UNITY_DATA_PATH", Data);
        Environment.SetEnvironmentVariable("ADS_NO_FILL", adsNoFill);
        Type[] types = new[] { typeof(Store), typeof(UnityEngine.Object), typeof(Example) }
            .SelectMany(t => t.Assembly.GetTypes()).Where(t => !t.ContainsGenericParameters).ToArray();
        foreach (FieldInfo f in types.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))) {
            if (!f.IsLiteral && !f.IsInitOnly) {
                f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            }
        }
        // Reflection's Invoke runs a type initializer only once per process, so it is called directly.
        foreach (Type t in types.Where(t => t.TypeInitializer != null)) {
            unsafe {
                ((delegate*<void>)t.TypeInitializer.MethodHandle.GetFunctionPointer())();
            }
        }
        return Capture(Example.Start);
    }

    public static string Run(params string[] lines) => Capture(() => Array.ForEach(lines, Example.Run));

    /// <summary>From the menu through classic Play into the map scene "map" + map.</summary>
    public static string ToMap(int map = 1) => Run("click Store.MapBtnResponse Map" + map, "click Store.StoreBtnResponse Play", "wait 0.5");

    static string Capture(Action a) {
        TextWriter out0 = Console.Out;
        StringWriter w = new StringWriter();
        Console.SetOut(w);
        try {
            a();
        } finally {
            Console.SetOut(out0);
        }
        return w.ToString();
    }
}
