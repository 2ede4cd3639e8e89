// Stand-in for Unity's GUI: each control is written to the console; the frame's typed line
// (`Year 2020`, `Day`, `April Fools`) is the user's input.
using System;

namespace UnityEngine
{
    public static class GUILayout
    {
        public static string Input = "";
        static string label;

        public static void Label(string text)
        {
            label = text;
            Console.Write(text + ": ");
        }

        public static string TextField(string text)
        {
            if (Input == label)
                text = "";
            else if (Input.StartsWith(label + " "))
                text = Input.Substring(label.Length + 1);
            Console.WriteLine("[" + text + "]");
            return text;
        }

        public static bool Button(string text)
        {
            Console.WriteLine("<" + text + ">");
            return Input == text;
        }
    }
}
