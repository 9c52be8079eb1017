// Stand-in for the AppMetrica analytics plug-in (AppMetrica, Coordinates): nothing is sent; each event
// is printed with its parameters and kept in Events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class AppMetrica
{
	static AppMetrica instance = new AppMetrica();

	public static AppMetrica Instance { get { return instance; } }

	public List<string> Events = new List<string>();

	public void ReportEvent(string message) { ReportEvent(message, null); }

	public void ReportEvent(string message, Hashtable parameters)
	{
		if (parameters != null)
			message += " {" + string.Join(", ", parameters.Keys.Cast<object>().Select(k => k + ": " + parameters[k])) + "}";
		Events.Add(message);
		Console.WriteLine("AppMetrica: " + message);
	}
}

public class Coordinates
{
	public double Latitude { get; set; }
	public double Longitude { get; set; }
}
