// Stand-in for the Android device: its screen, as text. It prints the visible page (title,
// toolbar items, labels, entries, buttons, list rows, check boxes, images, alerts) with numbers on
// what can be used, and runs one command a line against them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using ZXing;
using ZXing.Net.Mobile.Forms;

namespace DeviceHost
{
    public class Screen
    {
        public const string Help = "Commands: tap REF | type REF TEXT | enter REF | pick REF | check REF | back | scan TYPE DATA | camera FORMAT TEXT | sleep | resume | quit\n" +
                                   "REF is a number on the screen or the text shown beside it.";

        private readonly Host _host;
        private readonly List<(string Text, object Target, Action Use)> _targets = new List<(string, object, Action)>();

        public Screen(Host host)
        {
            _host = host;
        }

        /// <summary>
        /// The visible page as text; the numbers it shows stand until the next call.
        /// </summary>
        public string Render()
        {
            var text = new StringBuilder();
            _host.Ui.Invoke(() =>
            {
                _targets.Clear();
                Page page = _host.VisiblePage;
                if (page == null) { text.AppendLine("(no page)"); return; }
                string title = page.Title ?? Texts(NavigationPage.GetTitleView(page)).FirstOrDefault();
                text.AppendLine("== " + title + " (" + page.GetType().Name + ") ==");
                var toolbar = Application.Current.MainPage.ToolbarItems.Concat(page.ToolbarItems).Distinct();
                foreach (ToolbarItem item in toolbar)
                    Add(text, "menu: " + (item.Text ?? (item.IconImageSource as FileImageSource)?.File) + (item.IsEnabled ? "" : " (off)"), item,
                        () => { if (item.IsEnabled) ((IMenuItemController)item).Activate(); });
                Walk(page, text, "  ");
                foreach (var alert in _host.Alerts)
                {
                    text.AppendLine("** ALERT: " + alert.Title + " - " + alert.Message);
                    var args = alert;
                    if (args.Accept != null)
                        Add(text, "  " + args.Accept, args, () => { _host.Alerts.Remove(args); args.SetResult(true); });
                    Add(text, "  " + args.Cancel, args, () => { _host.Alerts.Remove(args); args.SetResult(false); });
                }
                foreach (string error in _host.Errors)
                    text.AppendLine("!! " + error);
                _host.Errors.Clear();
            });
            return text.ToString();
        }

        private void Add(StringBuilder text, string label, object target, Action use)
        {
            _targets.Add((label.Trim(), target, use));
            text.AppendLine("[" + _targets.Count + "] " + label);
        }

        private static IEnumerable<string> Texts(Element element)
        {
            if (element == null) yield break;
            if (element is Label label && !string.IsNullOrEmpty(label.Text)) yield return label.Text;
            foreach (Element child in ((IElementController)element).LogicalChildren)
                foreach (string text in Texts(child))
                    yield return text;
        }

        /// <summary>
        /// Only labels, entries, buttons, image buttons, check boxes, images, camera views and list
        /// views are drawn. An Editor, Picker, Switch or Slider shows nothing here and cannot be
        /// used, unlike on a device.
        /// </summary>
        private void Walk(Element element, StringBuilder text, string indent)
        {
            if (element is VisualElement visual && !visual.IsVisible) return;
            string off = element is VisualElement v && !v.IsEnabled ? " (off)" : "";
            switch (element)
            {
                case Label label:
                    // A label whose text is only in FormattedText prints nothing here, though a
                    // device draws its spans.
                    if (!string.IsNullOrEmpty(label.Text)) text.AppendLine(indent + label.Text);
                    return;
                case Entry entry:
                    Add(text, indent + "entry " + entry.Placeholder + ": " + entry.Text + off + (entry.IsReadOnly ? " (read only)" : ""), entry, null);
                    return;
                case Button button:
                    // Only Clicked and the Command run here; Pressed and Released, which a touch
                    // raises on a device, are not sent.
                    Add(text, indent + "button " + button.Text + off, button, () => { if (button.IsEnabled) button.SendClicked(); });
                    return;
                case ImageButton imageButton:
                    Add(text, indent + "button (" + (imageButton.Source as FileImageSource)?.File + ")" + off, imageButton, () => { if (imageButton.IsEnabled) imageButton.SendClicked(); });
                    return;
                case CheckBox checkBox:
                    Add(text, indent + "check [" + (checkBox.IsChecked ? "x" : " ") + "]" + off, checkBox, () => { if (checkBox.IsEnabled) checkBox.IsChecked = !checkBox.IsChecked; });
                    return;
                case Image image:
                    text.AppendLine(indent + "(image " + (image.Source as FileImageSource)?.File + ")");
                    return;
                case ZXingScannerView scanner:
                    text.AppendLine(indent + "(camera view" + (scanner.IsScanning ? ", scanning" : "") + (scanner.IsAnalyzing ? ", analysing" : "") + ")");
                    return;
                case ListView list:
                    WalkList(list, text, indent);
                    return;
            }
            foreach (Element child in ((IElementController)element).LogicalChildren.ToList())
                Walk(child, text, indent);
        }

        private void WalkList(ListView list, StringBuilder text, string indent)
        {
            var items = (list.ItemsSource as IEnumerable)?.Cast<object>().ToList() ?? new List<object>();
            var cells = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            for (int i = 0; i < items.Count; i++)
            {
                int index = i;
                Cell cell = cells[i];
                var rowText = new StringBuilder();
                if (cell is ViewCell viewCell)
                    WalkCell(viewCell.View, rowText, null, indent + "    ");
                else if (cell is TextCell textCell)
                    rowText.Append(textCell.Text + " ");
                Add(text, indent + "row: " + rowText.ToString().Trim(), cell, () => list.NotifyRowTapped(index, cell));
                if (cell is ViewCell withControls)
                    WalkCell(withControls.View, null, text, indent + "    ");
            }
        }

        private void WalkCell(Element element, StringBuilder rowText, StringBuilder controls, string indent)
        {
            if (element is VisualElement visual && !visual.IsVisible) return;
            if (element is Label label) { rowText?.Append(label.Text + " | "); return; }
            if (element is Button || element is ImageButton || element is CheckBox || element is Entry) { if (controls != null) Walk(element, controls, indent); return; }
            foreach (Element child in ((IElementController)element).LogicalChildren.ToList())
                WalkCell(child, rowText, controls, indent);
        }

        /// <summary>
        /// Runs one command line; returns false for quit.
        /// </summary>
        public bool Execute(string line)
        {
            string[] words = Split(line);
            if (words.Length == 0) return true;
            string verb = words[0].ToLowerInvariant();
            string rest(int i) => string.Join(" ", words.Skip(i));
            switch (verb)
            {
                case "quit":
                    return false;
                case "tap": case "pick": case "check":
                    _host.Ui.Invoke(() => Find(words[1]).Use?.Invoke());
                    break;
                case "type":
                    _host.Ui.Invoke(() =>
                    {
                        var entry = (Entry)Find(words[1]).Target;
                        // The whole text is set in one step, so TextChanged fires once with the
                        // final text, whereas typing on a device raises it for each character.
                        if (entry.IsEnabled && !entry.IsReadOnly) entry.Text = rest(2);
                    });
                    break;
                case "enter":
                    _host.Ui.Invoke(() => ((Entry)Find(words[1]).Target).SendCompleted());
                    break;
                case "back":
                    _host.Ui.Invoke(() => Application.Current.MainPage.SendBackButtonPressed());
                    break;
                case "scan":
                    if (!_host.Scanner.Present(words[1], rest(2)))
                        _host.Errors.Add("scanner: " + words[1] + " is not read");
                    break;
                case "camera":
                    _host.Ui.Invoke(() =>
                    {
                        var view = Find<ZXingScannerView>(_host.VisiblePage);
                        var format = (BarcodeFormat)Enum.Parse(typeof(BarcodeFormat), words[1], true);
                        if (view == null || Camera.Show(view, format, rest(2)) == null)
                            _host.Errors.Add("camera: nothing read");
                    });
                    break;
                case "sleep":
                    _host.Ui.Invoke(() => _host.App.SendSleep());
                    break;
                case "resume":
                    _host.Ui.Invoke(() => _host.App.SendResume());
                    break;
                default:
                    _host.Errors.Add(Help);
                    break;
            }
            _host.Ui.WaitIdle();
            return true;
        }

        private (string Text, object Target, Action Use) Find(string reference)
        {
            if (int.TryParse(reference, out int number) && number >= 1 && number <= _targets.Count)
                return _targets[number - 1];
            var match = _targets.FirstOrDefault(t => Strip(t.Text).Equals(reference, StringComparison.OrdinalIgnoreCase));
            if (match.Text == null)
                match = _targets.FirstOrDefault(t => t.Text.IndexOf(reference, StringComparison.OrdinalIgnoreCase) >= 0);
            if (match.Text == null)
                throw new ArgumentException("Nothing on the screen is " + reference);
            return match;
        }

        private static string Strip(string label)
        {
            foreach (string kind in new[] { "menu: ", "entry ", "button ", "row: " })
                if (label.StartsWith(kind)) label = label.Substring(kind.Length);
            return label.Replace(" (off)", "").TrimEnd(':', ' ');
        }

        private static T Find<T>(Element element) where T : Element
        {
            if (element is T found) return found;
            foreach (Element child in ((IElementController)element).LogicalChildren)
            {
                T inner = Find<T>(child);
                if (inner != null) return inner;
            }
            return null;
        }

        /// <summary>
        /// Words, with "double quotes" keeping spaces in one word.
        /// </summary>
        private static string[] Split(string line)
        {
            var words = new List<string>();
            var word = new StringBuilder();
            bool quoted = false;
            foreach (char c in line.Trim())
            {
                if (c == '"') { quoted = !quoted; continue; }
                if (c == ' ' && !quoted) { if (word.Length > 0) words.Add(word.ToString()); word.Clear(); continue; }
                word.Append(c);
            }
            if (word.Length > 0) words.Add(word.ToString());
            return words.ToArray();
        }
    }
}
