// Stand-in for the AppMetrica analytics service: an event is printed, not sent.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

public class AppMetrica
{
    private static readonly AppMetrica instance = new AppMetrica();

    public static AppMetrica Instance { get => instance; }

    public void ReportEvent(string message, IDictionary<string, object> parameters)
    {
        Console.WriteLine($"event {message} {JsonConvert.SerializeObject(parameters)}");
    }
}
