// The start: stands in for the Unity player. Registers the scenes and prefabs, loads GamePlay and
// runs frames for the seconds given, carrying out the steps (key presses and button clicks) when
// their time comes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        // Seconds to run, parsed in the invariant culture so "2.5" works on any machine; 60 when
        // no argument is given, and a first argument that is not a number throws.
        float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 60;
        var steps = new List<string>();
        foreach (var step in args.Skip(1))
        {
            // Each later argument is a step "time:action", such as "3.5:LeftArrow"; one with no
            // colon, or with a time that does not parse, is reported and dropped.
            if (At(step) == null)
                Console.WriteLine("left out " + step + ": its time is not a number");
            else
                steps.Add(step);
        }
        Scenes.Register();
        Application.LoadLevel("GamePlay");
        float nextReport = 10;
        // The 1e-4 margin absorbs float drift from adding frame times, so a 60-second run stops
        // once Time.time is within 0.0001 of 60.
        while (Time.time < seconds - 1e-4f)
        {
            // Due steps are copied out before they are removed, and run in argument order before
            // the frame. A step at time 0 runs before the first frame, when GamePlay is not built
            // yet.
            foreach (var step in steps.Where(s => At(s) <= Time.time).ToList())
            {
                steps.Remove(step);
                Run(step.Substring(step.IndexOf(':') + 1));
            }
            Engine.Frame();
            // A report every 10 seconds of game time: at 10, 20, 30 and so on.
            if (Time.time >= nextReport - 1e-4f)
            {
                Report();
                nextReport += 10;
            }
        }
        // A closing report only when time has moved past the last one. A 25-second run reports at
        // 10, 20 and 25, while a 30-second run ends right after its report at 30 and adds none.
        if (Time.time > nextReport - 10 + 1e-4f)
            Report();
    }

    static float? At(string step) => step.Contains(':')
        && float.TryParse(step.Split(':')[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float at) ? at : (float?)null;

    /// <summary>
    /// A key (Engine.Press), or Type.Method[=number]: a click on a button wired to that method, or,
    /// for a method that takes a Slider, a move of the slider wired to it (Scenes.SliderEvents).
    /// </summary>
    public static void Run(string action)
    {
        // Key names are tried first; Enum.TryParse also takes a bare integer, so "2" presses the
        // key with that value.
        if (Enum.TryParse(action, out KeyCode key))
        {
            Engine.Press(key);
            return;
        }
        string call = action.Split('=')[0], number = action.Contains('=') ? action.Split('=')[1] : null;
        var type = call.Contains('.') ? typeof(GameController).Assembly.GetType(call.Substring(0, call.LastIndexOf('.'))) : null;
        var method = type?.GetMethod(call.Substring(call.LastIndexOf('.') + 1));
        if (method == null)
        {
            Console.WriteLine("no button for " + action);
            return;
        }
        object target = method.IsStatic ? null : UnityEngine.Object.FindObjectsOfType<Component>().FirstOrDefault(type.IsInstanceOfType);
        if (!method.IsStatic && target == null)
        {
            Console.WriteLine("no " + type.Name + " in the scene for " + action);
            return;
        }
        var parameters = method.GetParameters();
        bool slider = parameters.Length > 0 && parameters[0].ParameterType == typeof(Slider);
        object value = null;
        if (parameters.Length > 0)
        {
            // With no "=number" the empty string is converted and fails, so a method with a
            // parameter always needs one; a slider method's number is read as a float.
            try { value = Convert.ChangeType(number ?? "", slider ? typeof(float) : parameters[0].ParameterType, CultureInfo.InvariantCulture); }
            catch (Exception)
            {
                Console.WriteLine("no button for " + action + ": it takes a number");
                return;
            }
        }
        if (slider)
        {
            var moved = ((Component)target).transform.FindChild(Scenes.SliderEvents[call]).GetComponent<Slider>();
            moved.value = (float)value;
            value = moved;
        }
        method.Invoke(target, parameters.Length == 0 ? null : new[] { value });
    }

    static void Report()
    {
        var ship = GameObject.FindGameObjectWithTag("Ship");
        var track = EnvironmentGenerator.instance;
        string F(float v) => v.ToString("0.##", CultureInfo.InvariantCulture);
        Console.WriteLine($"t={F(Time.time)} z={(ship ? F(ship.transform.position.z) : "-")} x={(ship ? F(ship.transform.position.x) : "-")}"
            + $" score={HudUI.score} coins={HudUI.coins} health={F(HudUI.health)}"
            + $" env={(track ? track.currentEnvironment.ToString() : "-")} rapid={(track ? track.isRapidCurrent.ToString() : "-")}"
            + $" mountains={(track ? track.isMountainsCurrent.ToString() : "-")} objects={UnityEngine.Object.FindObjectsOfType<Transform>().Length}");
    }
}
