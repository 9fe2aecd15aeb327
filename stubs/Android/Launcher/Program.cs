// The launcher: does Android's part of the start. It opens the app's MainLauncher activity with a
// launch intent (extras from the command line: --extra key=value, e.g. a push payload's nid,
// title, body and metadata) or, given --link URL, opens the link as a browser hands it to the app
// (a VIEW intent to the activity whose intent filter takes it), runs activities as they start each
// other, and shows the text screen, driven by commands on standard input (tap N, type N text,
// back, refresh, push FILE, quit).
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.App;
using Firebase.Messaging;
using Xamarin.Forms.Platform.Android;

var extras = new List<KeyValuePair<string, string>>();
string link = null;
for (var i = 0; i < args.Length; i++)
{
    if (args[i] == "--extra" && i + 1 < args.Length && args[i + 1].IndexOf('=') is var eq and > 0)
    {
        extras.Add(new KeyValuePair<string, string>(args[i + 1].Substring(0, eq), args[i + 1].Substring(eq + 1)));
        i++;
    }
    else if (args[i] == "--link" && i + 1 < args.Length)
    {
        link = args[++i];
    }
    else
    {
        Console.Error.WriteLine("usage: Loop.Launcher [--extra key=value]... [--link URL]");
        return 2;
    }
}

var app = Assembly.Load("Loop.Droid");
Screen.Push = json => FirebaseMessagingService.Deliver(RemoteMessage.FromJson(json)).Wait();
ActivityHost.Launch(app, extras, link);
Screen.Run(Console.In, Console.Out);
return 0;
