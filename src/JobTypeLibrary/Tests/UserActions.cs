using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;
using XRite.UI.TigerStudio.ListBox;

namespace JobTypeLibrary.Tests
{
    /// <summary>
    /// What a user does with the mouse and keyboard, done on windows that are built but not shown:
    /// the same event methods run as for a real click or edit.
    /// </summary>
    public static class UserActions
    {
        private const int ROW_HEIGHT = 40;

        /// <summary>The control of that name inside root (the first one found).</summary>
        public static T Find<T>(Control root, string name) where T : Control
        {
            Control control = root.Controls.Find(name, true).FirstOrDefault();
            Assert.IsNotNull(control, "no control named " + name);
            return (T)control;
        }

        /// <summary>Clicks the button of that name.</summary>
        public static void Click(Control root, string name)
        {
            Raise(Find<Control>(root, name), "OnClick", EventArgs.Empty);
        }

        /// <summary>The names of the items of the list box of that name, in list order.</summary>
        public static List<string> ItemNames(Control root, string listName)
        {
            return Items(Find<ScalableListBox>(root, listName)).Select(item => item.Name).ToList();
        }

        /// <summary>Clicks the row of the named item in the list box of that name.</summary>
        public static void ClickItem(Control root, string listName, string itemName)
        {
            ScalableListBox list = Find<ScalableListBox>(root, listName);
            int row = Items(list).FindIndex(item => item.Name == itemName);
            Assert.That(row, Is.GreaterThanOrEqualTo(0), itemName + " is not listed in " + listName);
            Raise(list, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 10, row * ROW_HEIGHT + ROW_HEIGHT / 2, 0));
        }

        /// <summary>Types the text into the numeric edit box of that name and leaves the box.</summary>
        public static void Type(Control root, string name, string text)
        {
            TextBox textBox = Find<Control>(root, name).Controls.OfType<TextBox>().Single();
            textBox.Text = text;
            Raise(textBox, "OnLeave", EventArgs.Empty);
        }

        private static List<ListBoxItem> Items(ScalableListBox list)
        {
            return (List<ListBoxItem>)typeof(ScalableListBox).GetField("_items", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list);
        }

        private static void Raise(Control control, string method, EventArgs e)
        {
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }
    }
}
