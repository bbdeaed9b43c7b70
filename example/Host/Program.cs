// The host: starts the stand-in player, builds the scene, then steps frames of 1/30 s while it reads
// typed commands from standard input:
//   <object path> <method> [argument]   sends the message to the object, as a UI button does
//   wait <seconds>                       runs frames for that long
//   answer <button index>                taps that button of the native alert on screen (Easy Mobile)
//   rate <Refuse|Postpone|Feedback|Rate> answers the native rating request on screen
//   quit
// INSTALLER_NAME in the environment names the store that installed the player: com.android.vending (Google Play),
// com.android.venezia (Amazon); unset, none.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using EasyMobile;
using UnityEngine;

namespace Host
{
    public static class Program
    {
        private const float FrameLength = 1f / 30;

        public static void Main(string[] args)
        {
            Application.installerName = Environment.GetEnvironmentVariable("INSTALLER_NAME") ?? string.Empty;
            PlayerHost.Start();
            Scene.Build(args);
            Console.Out.WriteLine("Player started. Commands: <object path> <method> [argument] | wait <seconds> | answer <button index> | rate <choice> | quit");
            BlockingCollection<string> lines = new BlockingCollection<string>();
            Thread reader = new Thread(() =>
            {
                string line;
                while ((line = Console.In.ReadLine()) != null) lines.Add(line);
                lines.CompleteAdding();
            });
            reader.IsBackground = true;
            reader.Start();
            while (!lines.IsCompleted)
            {
                PlayerHost.Step(FrameLength);
                string command;
                if (lines.TryTake(out command, (int)(FrameLength * 1000)) && !Execute(command.Trim())) break;
            }
        }

        /// <summary>Runs one command; false for quit.</summary>
        public static bool Execute(string command)
        {
            string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return true;
            if (words[0] == "quit") return false;
            float seconds;
            if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
            {
                // in real time, as the main loop runs, so answers over the network arrive meanwhile
                for (float time = 0; time < seconds; time += FrameLength)
                {
                    PlayerHost.Step(FrameLength);
                    Thread.Sleep((int)(FrameLength * 1000));
                }
                return true;
            }
            int button;
            if (words[0] == "answer" && words.Length == 2 && int.TryParse(words[1], out button) && MobileNativeAlert.ShownAlert != null)
            {
                MobileNativeAlert.ShownAlert.Answer(button);
                return true;
            }
            MobileNativeRatingRequest.UserAction action;
            if (words[0] == "rate" && words.Length == 2 && Enum.TryParse(words[1], out action) && MobileNativeRatingRequest.StandInRequestShown)
            {
                MobileNativeRatingRequest.Answer(action);
                return true;
            }
            // Object names may hold spaces: the longest path that names an object with that method wins.
            for (int i = words.Length - 1; i >= 1; i--)
            {
                GameObject target = GameObject.Find(string.Join(" ", words.Take(i)));
                if (target == null) continue;
                MethodInfo method = FindMethod(target, words[i]);
                if (method == null) continue;
                string argument = string.Join(" ", words.Skip(i + 1));
                try
                {
                    target.SendMessage(words[i], Convert(argument, method));
                }
                catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException || e is InvalidCastException)
                {
                    Console.Out.WriteLine("Bad argument for " + words[i] + ": " + argument);
                }
                return true;
            }
            Console.Out.WriteLine("No active object with that method: " + command);
            return true;
        }

        private static MethodInfo FindMethod(GameObject target, string name)
        {
            foreach (MonoBehaviour behaviour in target.GetComponents<MonoBehaviour>())
            {
                for (Type t = behaviour.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    MethodInfo method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                    if (method != null) return method;
                }
            }
            return null;
        }

        /// <summary>The argument as the method's parameter needs it: string, or int/float/bool and the like.</summary>
        private static object Convert(string argument, MethodInfo method)
        {
            ParameterInfo[] parameters = method.GetParameters();
            if (parameters.Length == 0 || argument.Length == 0) return null;
            Type type = parameters[0].ParameterType;
            if (type.IsEnum) return Enum.Parse(type, argument);
            return type == typeof(string) || type == typeof(object) ? argument : System.Convert.ChangeType(argument, type, CultureInfo.InvariantCulture);
        }
    }
}
