/*
 * One button is built per EEditorAction value in the enum's order, so a button's index in _buttons
 * equals its action's numeric value, and the Enabled setters reach it by casting the action. Each
 * click raises ActionRequested with the editor type fixed at construction. Help has a button but
 * no Enabled setter, so nothing here disables it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using XRite.UI.TigerStudio.Buttons;

namespace ATSIICore.Editors
{
    /// <summary>
    /// A column of buttons for the actions on one library: Create, Edit, Duplicate, Rename,
    /// Delete, Export, Import and Help.
    /// </summary>
    public class EditorActionsView : UserControl, IEditorActionsView
    {
        private const int BUTTON_HEIGHT = 44;
        private const int BUTTON_SPACING = 12;

        private readonly EEditorType _editorType;
        private readonly BtnAction[] _buttons;

        public event Action<EEditorAction, EEditorType> ActionRequested;

        /// <summary>
        /// The actions on a library of that type.
        /// </summary>
        public EditorActionsView(EEditorType editorType)
        {
            _editorType = editorType;
            // Enum.GetValues returns the values sorted by value; with the default 0 to 7
            // numbering, this keeps the array index and the cast in step.
            EEditorAction[] actions = (EEditorAction[])Enum.GetValues(typeof(EEditorAction));
            _buttons = new BtnAction[actions.Length];
            for (int i = 0; i < actions.Length; i++)
            {
                EEditorAction action = actions[i];
                // Buttons stack down 56 pixels apart (44 high plus 12 spacing); e.g. Help, the
                // eighth, starts at y 392.
                BtnAction button = new BtnAction
                {
                    Text = action.ToString(),
                    Name = "_btn" + action,
                    Location = new Point(0, i * (BUTTON_HEIGHT + BUTTON_SPACING)),
                    Size = new Size(180, BUTTON_HEIGHT),
                    Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right
                };
                // button and action are declared inside the loop, so each handler captures its own
                // pair rather than the last one.
                button.Click += (sender, e) => OnButtonClicked(button, action);
                _buttons[i] = button;
                Controls.Add(button);
            }
            // 8 × 56 = 448 pixels, spacing after the last button included.
            Size = new Size(180, actions.Length * (BUTTON_HEIGHT + BUTTON_SPACING));
        }

        public bool CreateEnabled
        {
            // Indexing by the cast relies on the order the constructor keeps.
            set { _buttons[(int)EEditorAction.Create].Enabled = value; }
        }

        public bool EditEnabled
        {
            set { _buttons[(int)EEditorAction.Edit].Enabled = value; }
        }

        public bool DuplicateEnabled
        {
            set { _buttons[(int)EEditorAction.Duplicate].Enabled = value; }
        }

        public bool RenameEnabled
        {
            set { _buttons[(int)EEditorAction.Rename].Enabled = value; }
        }

        public bool DeleteEnabled
        {
            set { _buttons[(int)EEditorAction.Delete].Enabled = value; }
        }

        public bool ExportEnabled
        {
            set { _buttons[(int)EEditorAction.Export].Enabled = value; }
        }

        public bool ImportEnabled
        {
            set { _buttons[(int)EEditorAction.Import].Enabled = value; }
        }

        private void OnButtonClicked(BtnAction button, EEditorAction action)
        {
            // The event is raised before Selected is cleared; with no subscriber the click only
            // clears Selected.
            ActionRequested?.Invoke(action, _editorType);
            button.Selected = false;
        }
    }
}
