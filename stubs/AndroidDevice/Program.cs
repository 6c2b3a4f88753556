// Stand-in for the phone's home screen: like a launcher, it finds the activity of SyvaNix.Droid
// that is marked MainLauncher, creates it and runs its OnCreate. Then the device takes typed
// commands (see README) from standard input until it ends or says quit.
using System;
using System.Linq;
using System.Reflection;
using Android.App;
using Xamarin.Forms.Platform.Android;

var app = Assembly.Load("SyvaNix.Droid");
var launcher = app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
var activity = (Activity)Activator.CreateInstance(launcher);
activity.PerformCreate(null);
Phone.RunCommands(Console.In);
