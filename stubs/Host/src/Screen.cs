// Stands in for the Android host (the phone's screen): what the user sees of the app (views with their ids and
// texts and links, a web page's text and form fields, dialogs and notifications), and the view the user points at.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace Host
{
    public static class Screen
    {
        public static string Show(Phone phone)
        {
            var lines = new List<string>();
            var activity = phone.Current;
            if (activity == null)
            {
                lines.Add("(the home screen: the app shows nothing)");
            }
            else
            {
                lines.Add("== " + activity.GetType().Name + " ==");
                Describe(activity.Window.DecorView, 0, lines);
            }

            foreach (var dialog in Dialogs(phone))
            {
                lines.Add("-- dialog" + (string.IsNullOrEmpty(dialog.Title) ? string.Empty : " \"" + dialog.Title + "\"") + " --");
                Describe(dialog.ContentView, 0, lines);
            }

            var notifications = (NotificationManager)Application.Context.GetSystemService(Context.NotificationService);
            foreach (var posted in notifications.Posted)
            {
                lines.Add("(notification " + posted.Id + ") " + posted.Notification.Title + ": " + posted.Notification.Text);
            }

            return string.Join(Environment.NewLine, lines);
        }

        /// <summary>The shown notification the user means, named as Show lists it ("notification 3"); "notification 3#2" is the second with that id.</summary>
        public static PostedNotification Notification(string target)
        {
            var (name, index) = Numbered(target);
            var matches = ((NotificationManager)Application.Context.GetSystemService(Context.NotificationService)).Posted.Where(p => "notification " + p.Id == name).ToList();
            return index >= 1 && index <= matches.Count ? matches[index - 1] : null;
        }

        /// <summary>The view the user means: the shown view with that id name, else with that text; "name#2" is the second of them.</summary>
        public static View Find(Phone phone, string target, out string error)
        {
            error = null;
            var (name, index) = Numbered(target);

            var dialog = Dialogs(phone).LastOrDefault();
            var root = dialog != null ? dialog.ContentView : phone.Current?.Window.DecorView;
            var views = root == null ? new List<View>() : Shown(root).ToList();
            var matches = views.Where(v => IdName(v) == name).ToList();
            if (matches.Count == 0)
            {
                matches = views.Where(v => TextOf(v) == name).ToList();
            }

            if (matches.Count < index || index < 1)
            {
                error = "(no view " + target + " on the screen)";
                return null;
            }

            return matches[index - 1];
        }

        /// <summary>The text view on the screen that shows the link the user means, by the link's text; "text#2" is the second such link.</summary>
        public static TextView LinkOwner(Phone phone, string target)
        {
            var (name, index) = Numbered(target);
            var dialog = Dialogs(phone).LastOrDefault();
            var root = dialog != null ? dialog.ContentView : phone.Current?.Window.DecorView;
            var matches = root == null ? new List<TextView>() : Shown(root).OfType<TextView>().SelectMany(t => t.Links.Where(l => l == name).Select(l => t)).ToList();
            return index >= 1 && index <= matches.Count ? matches[index - 1] : null;
        }

        /// <summary>The name the user means and which of that name: "name#2" is the second.</summary>
        public static (string name, int index) Numbered(string target)
        {
            var name = Phone.Unquote(target.Trim());
            var hash = name.LastIndexOf('#');
            if (hash > 0 && int.TryParse(name.Substring(hash + 1), out var number))
            {
                return (name.Substring(0, hash), number);
            }

            return (name, 1);
        }

        /// <summary>The web page on the screen, if a WebView shows one.</summary>
        public static WebView Page(Phone phone)
        {
            var root = phone.Current?.Window.DecorView;
            return root == null ? null : Shown(root).OfType<WebView>().FirstOrDefault(w => w.Html != null);
        }

        /// <summary>The dialogs on the screen: an activity's show with it (a stopped or finished one's are not seen).</summary>
        internal static List<Dialog> Dialogs(Phone phone)
        {
            lock (AndroidHost.ShowingDialogs)
            {
                return AndroidHost.ShowingDialogs.Where(d => !(d.Context is Activity owner) || owner == phone.Current).ToList();
            }
        }

        private static IEnumerable<View> Shown(View view)
        {
            if (view.Visibility != ViewStates.Visible)
            {
                yield break;
            }

            yield return view;
            if (view is ViewGroup group && !(view is WebView))
            {
                for (var i = 0; i < group.ChildCount; i++)
                {
                    foreach (var child in Shown(group.GetChildAt(i)))
                    {
                        yield return child;
                    }
                }
            }
        }

        private static string IdName(View view) => view.Id == -1 || view.Id == 0 ? null : AndroidHost.ResourceName(view.Id);

        private static string TextOf(View view)
        {
            var text = view is TextView textView ? textView.Text : view is Clans.Fab.FloatingActionButton button ? button.LabelText : null;
            return string.IsNullOrEmpty(text) ? null : text;
        }

        private static void Describe(View view, int depth, List<string> lines)
        {
            if (view.Visibility != ViewStates.Visible)
            {
                return;
            }

            var name = IdName(view);
            var text = TextOf(view);
            var indent = new string(' ', depth * 2);
            if (name != null || text != null || view is WebView || view.HasOnClickListeners)
            {
                var line = indent + (name ?? "-") + " (" + view.GetType().Name + ")";
                if (text != null)
                {
                    line += " \"" + text.Replace("\n", "\\n") + "\"";
                }

                if (view is CompoundButton compound)
                {
                    line += compound.Checked ? " [x]" : " [ ]";
                }

                if (view is EditText)
                {
                    line += " [input]";
                }

                if (view is TextView linked && linked.Links.Any())
                {
                    line += " links: " + string.Join(", ", linked.Links.Select(l => "\"" + l + "\""));
                }

                if (view is TextView withError && !string.IsNullOrEmpty(withError.Error))
                {
                    line += " error: " + withError.Error;
                }

                if (!view.Enabled)
                {
                    line += " [disabled]";
                }

                lines.Add(line);
                indent += "  ";
                depth++;
            }

            if (view is WebView web)
            {
                if (web.Html != null)
                {
                    DescribePage(web, indent, lines);
                }

                return;
            }

            if (view is ViewGroup group)
            {
                for (var i = 0; i < group.ChildCount; i++)
                {
                    Describe(group.GetChildAt(i), depth, lines);
                }
            }
        }

        private static void DescribePage(WebView web, string indent, List<string> lines)
        {
            lines.Add(indent + "page " + web.Url);
            foreach (var text in web.PageText.Split('\n'))
            {
                lines.Add(indent + "| " + text);
            }

            foreach (var field in web.FormFields)
            {
                var line = indent + "field " + field.Name + " (" + field.Type + ")";
                if (field.Type == "checkbox" || field.Type == "radio")
                {
                    line += (field.Checked ? " [x] " : " [ ] ") + field.Value;
                }
                else if (!string.IsNullOrEmpty(field.Value))
                {
                    line += " = \"" + field.Value + "\"";
                }

                if (!string.IsNullOrEmpty(field.Label))
                {
                    line += " \"" + field.Label + "\"";
                }

                if (field.Options.Count > 0)
                {
                    line += " options: " + string.Join(", ", field.Options.Select(o => o.value + "=\"" + o.text + "\""));
                }

                lines.Add(line);
            }
        }
    }
}
