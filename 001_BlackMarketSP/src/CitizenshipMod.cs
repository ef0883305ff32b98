// Citizenship mod: animated test NPC, test mechanics, UI, blip, and VHud integration.

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using Control = GTA.Control;

/// <summary>
/// Citizenship application system with NPC, quiz, and card mechanics integrated with VHud.
/// </summary>
public class CitizenshipMod : Script
{
    // --- Constants ---
    private readonly GTA.Math.Vector3 CASINO_WINDOW_POS = new GTA.Math.Vector3(238.1923f, -412.085f, 47.0f);
    /// <summary>
    /// Heading in degrees given to the NPC once it has spawned.
    /// </summary>
    private readonly float NPC_HEADING = -26.8525f;

    // --- State ---
    private bool hasCitizenship = false;
    /// <summary>
    /// These flags pick the screen OnTick draws, tested in this order: dialog, quiz, result. The
    /// branches form an else-if chain, so only one screen is drawn per tick even if two flags are
    /// set. For example, pressing Context near the NPC during the quiz brings up the dialog in
    /// place of the quiz.
    /// </summary>
    private bool showCitizenshipDialog = false;
    private bool m_quizActive = false;
    private bool m_resultShowing = false;
    /// <summary>
    /// -1 when no quiz is running. During the quiz it is the index of the current question in
    /// citizenshipTestQuestions, and it reaches Count once the last question is answered.
    /// m_answerIndex is the highlighted option of that question.
    /// </summary>
    private int m_quizIndex = -1;
    private int m_answerIndex = -1;
    /// <summary>
    /// Correct answers in the current attempt. It is reset to 0 only when a quiz starts and is
    /// compared against 4 on the result screen.
    /// </summary>
    private int m_correctAnswers = 0;

    // --- Entities ---
    private Ped casinoPed;
    /// <summary>
    /// Map blip at the window position, shown only near the player because IsShortRange is set.
    /// </summary>
    private Blip warDriverBlip;

    // --- Mod Data ---
    private readonly List<Question> embeddedCitizenshipQuestions = new List<Question>
    {
        new Question(Strings.Question1, true, new List<Option>
        {
            new Option(Strings.Question1Answer1, false),
            new Option(Strings.Question1Answer2, true),
            new Option(Strings.Question1Answer3, false),
            new Option(Strings.Question1Answer4, false)
        }),
        new Question(Strings.Question2, true, new List<Option>
        {
            new Option(Strings.Question2Answer1, false),
            new Option(Strings.Question2Answer2, false),
            new Option(Strings.Question2Answer3, true),
            new Option(Strings.Question2Answer4, false)
        }),
        new Question(Strings.Question3, true, new List<Option>
        {
            new Option(Strings.Question3Answer1, false),
            new Option(Strings.Question3Answer2, true),
            new Option(Strings.Question3Answer3, false),
            new Option(Strings.Question3Answer4, false)
        }),
        new Question(Strings.Question4, true, new List<Option>
        {
            new Option(Strings.Question4Answer1, true),
            new Option(Strings.Question4Answer2, false),
            new Option(Strings.Question4Answer3, false),
            new Option(Strings.Question4Answer4, false)
        }),
        new Question(Strings.Question5, true, new List<Option>
        {
            new Option(Strings.Question5Answer1, false),
            new Option(Strings.Question5Answer2, true),
            new Option(Strings.Question5Answer3, false),
            new Option(Strings.Question5Answer4, false)
        }),
        new Question(Strings.Question6, true, new List<Option>
        {
            new Option(Strings.Question6Answer1, false),
            new Option(Strings.Question6Answer2, true),
            new Option(Strings.Question6Answer3, false),
            new Option(Strings.Question6Answer4, false)
        })
    };
    /// <summary>
    /// Set in the constructor to either the INI questions or the embedded list itself, the same
    /// list object and not a copy. The quiz branch, DrawQuestionMenu and the scoring all index into
    /// it.
    /// </summary>
    private List<Question> citizenshipTestQuestions = new List<Question>();

    /// <summary>
    /// Creates the blip and loads the questions at once. The NPC is spawned later by OnTickInit,
    /// after loading has finished.
    /// </summary>
    public CitizenshipMod()
    {
        // OnTick may run before the NPC exists; it tests casinoPed for null and existence before
        // measuring distance. OnTickInit unsubscribes itself after its one spawn.
        Tick += OnTick;
        Tick += OnTickInit;

        Aborted += OnAborted;

        warDriverBlip = World.CreateBlip(CASINO_WINDOW_POS);
        warDriverBlip.Sprite = BlipSprite.IdentityCard;
        warDriverBlip.Scale = 0.7f;
        warDriverBlip.IsShortRange = true;
        warDriverBlip.Name = Strings.BlipName;

        // Settings are read only once here, so INI changes take effect only when the script is
        // reloaded.
        ScriptSettings settings = ScriptSettings.Load(Strings.SettingsFile);

        // Use INI questions when enough are valid, otherwise the embedded ones
        citizenshipTestQuestions = LoadQuestions(settings, Strings.QuestionSectionPrefix, embeddedCitizenshipQuestions);
    }

    /// <summary>
    /// Initializes the citizenship NPC after the game finishes loading.
    /// </summary>
    /// <param name="sender">Ticking script instance.</param>
    /// <param name="e">Tick event arguments.</param>
    private void OnTickInit(object sender, EventArgs e)
    {
        // Waits until loading ends before spawning. Removing the handler first makes the spawn
        // happen once per script instance.
        if (Game.IsLoading) return;
        Tick -= OnTickInit;
        CreateCasinoNPC();
    }

    /// <summary>
    /// Spawns the citizenship NPC at the office window.
    /// </summary>
    private void CreateCasinoNPC()
    {
        try
        {
            Model pedModel = new Model(PedHash.Business01AMY);
            // Request(-1) sets no timeout, and the loop below polls in 10 ms steps until the model
            // is loaded, with no upper limit.
            pedModel.Request(-1);
            while (!pedModel.IsLoaded) Script.Wait(10);

            float groundZ = World.GetGroundHeight(CASINO_WINDOW_POS);
            // A ground height below 1.0 is treated as unusable and replaced by the constant's Z of
            // 47.0. In either case the ped is placed 1 m above, e.g. at Z 48.0 in the fallback
            // case.
            if (groundZ < 1.0f)
                groundZ = CASINO_WINDOW_POS.Z;
            Vector3 spawnPos = new Vector3(CASINO_WINDOW_POS.X, CASINO_WINDOW_POS.Y, groundZ + 1.0f);

            casinoPed = World.CreatePed(pedModel, spawnPos);
            if (casinoPed != null && casinoPed.Exists())
            {
                casinoPed.Heading = NPC_HEADING;
                // Persistence stops the game from cleaning up the ped. BlockPermanentEvents stops
                // it from reacting to events such as gunfire. Invincibility and no ragdoll keep it
                // standing at the window, and the scenario then plays in place.
                casinoPed.IsPersistent = true;
                casinoPed.BlockPermanentEvents = true;
                casinoPed.IsInvincible = true;
                casinoPed.CanRagdoll = false;
                Function.Call(Hash.TASK_START_SCENARIO_IN_PLACE, casinoPed.Handle, Strings.NpcScenario, 0, true);
            }
            // Only the model request is released; the ped already created keeps its model.
            pedModel.MarkAsNoLongerNeeded();
        }
        catch (Exception ex)
        {
            // A failure is only reported. casinoPed may stay null, and then OnTick shows no prompt
            // and the dialog cannot be opened.
            GTA.UI.Notification.Show(Strings.NpcCreateError + ex.Message);
        }
    }

    /// <summary>
    /// Removes the citizenship NPC when the script is aborted.
    /// </summary>
    /// <param name="sender">Ticking script instance.</param>
    /// <param name="e">Event arguments.</param>
    private void OnAborted(object sender, EventArgs e)
    {
        // Deleting the persistent ped on abort means a reloaded script, which spawns its own NPC,
        // does not leave an extra one at the window.
        if (casinoPed != null && casinoPed.Exists())
        {
            casinoPed.Delete();
        }
    }

    /// <summary>
    /// Loads a valid question list from an INI section, or falls back when invalid.
    /// </summary>
    /// <param name="settings">Loaded script settings.</param>
    /// <param name="sectionPrefix">INI section prefix.</param>
    /// <param name="fallback">Fallback questions.</param>
    /// <returns>Valid questions or fallback.</returns>
    private List<Question> LoadQuestions(ScriptSettings settings, string sectionPrefix, List<Question> fallback)
    {
        // Calls the two-parameter overload below, which parses sections with no fallback.
        List<Question> loaded = LoadQuestions(settings, sectionPrefix);
        // Fewer than 6 valid questions discards all of them: 5 good INI sections still give the 6
        // embedded questions. With 6 or more, every one is used, so a 10-question INI makes a
        // 10-question quiz while the pass mark in OnTick stays at 4.
        if (loaded.Count < 6)
        {
            return fallback;
        }
        return loaded;
    }

    /// <summary>
    /// Loads numbered question sections from an INI section prefix.
    /// </summary>
    /// <param name="settings">Loaded script settings.</param>
    /// <param name="sectionPrefix">INI section prefix.</param>
    /// <returns>Parsed question list.</returns>
    private List<Question> LoadQuestions(ScriptSettings settings, string sectionPrefix)
    {
        List<Question> questions = new List<Question>();
        // Sections are numbered from 1 up to 100. The first section with an empty or missing
        // prompt ends the scan, so sections numbered 1, 2, 4 load only 1 and 2.
        for (int index = 1; index <= 100; index++)
        {
            string section = sectionPrefix + index.ToString();
            string prompt = settings.GetValue<string>(section, Strings.QuestionKey, Strings.Empty);
            if (string.IsNullOrEmpty(prompt))
            {
                break;
            }
            string answerA = settings.GetValue<string>(section, Strings.LetterA, Strings.Empty);
            string answerB = settings.GetValue<string>(section, Strings.LetterB, Strings.Empty);
            string answerC = settings.GetValue<string>(section, Strings.LetterC, Strings.Empty);
            string answerD = settings.GetValue<string>(section, Strings.LetterD, Strings.Empty);
            // The correct letter is uppercased before it is compared with the same letter
            // constants that name the answer keys above.
            string correctLetter = settings.GetValue<string>(section, Strings.CorrectKey, Strings.Empty).ToUpper();
            // When the key is absent, allowCancel defaults to the true text. Any other value,
            // compared after lowercasing, turns cancelling off for that question.
            bool allowCancel = settings.GetValue<string>(section, Strings.AllowCancelKey, Strings.TrueText).ToLower() == Strings.TrueText;

            int correctIndex = -1;
            if (correctLetter == Strings.LetterA)
            {
                correctIndex = 0;
            }
            else if (correctLetter == Strings.LetterB)
            {
                correctIndex = 1;
            }
            else if (correctLetter == Strings.LetterC)
            {
                correctIndex = 2;
            }
            else if (correctLetter == Strings.LetterD)
            {
                correctIndex = 3;
            }

            // A section whose correct letter matches none of the four letters, or that has any
            // empty answer, is skipped without stopping the scan. For example, section 3 with a
            // blank answer D is dropped while section 4 is still read.
            if (correctIndex != -1 && !string.IsNullOrEmpty(answerA) && !string.IsNullOrEmpty(answerB) && !string.IsNullOrEmpty(answerC) && !string.IsNullOrEmpty(answerD))
            {
                List<Option> options = new List<Option>
                {
                    new Option(answerA, correctIndex == 0),
                    new Option(answerB, correctIndex == 1),
                    new Option(answerC, correctIndex == 2),
                    new Option(answerD, correctIndex == 3)
                };
                questions.Add(new Question(prompt, allowCancel, options));
            }
        }
        return questions;
    }

    /// <summary>
    /// Draws the marker and runs the application dialog, quiz and result screens.
    /// </summary>
    /// <param name="sender">Ticking script instance.</param>
    /// <param name="e">Tick event arguments.</param>
    private void OnTick(object sender, EventArgs e)
    {
        // Runs every frame. The marker, help text and screen drawing each last one frame, so they
        // are redrawn on every tick while needed.
        Ped player = Game.Player.Character;

        // Draw marker
        World.DrawMarker(MarkerType.VerticalCylinder, CASINO_WINDOW_POS, Vector3.Zero, Vector3.Zero, new Vector3(1.5f, 1.5f, 1.0f), Color.FromArgb(50, 255, 255, 255));

        // Prompt
        if (casinoPed != null && casinoPed.Exists())
        {
            // Two radii apply: within 3 m the help prompt shows, but Context opens the dialog only
            // within 1.5 m. At 2 m the prompt is visible and the key does nothing.
            float dist = player.Position.DistanceTo(casinoPed.Position);
            if (dist < 3.0f)
            {
                ShowHelpTextThisFrame(Strings.HelpPrompt);
                if (dist < 1.5f && Game.IsControlJustPressed(Control.Context))
                {
                    // Nothing here blocks this while another screen is up. Mid-quiz, the dialog
                    // takes over because it is tested first, and accepting it restarts the quiz
                    // from question one.
                    showCitizenshipDialog = true;
                }
            }
        }

        if (showCitizenshipDialog)
        {
            // DISABLE_CONTROL_ACTION lasts one frame, so phone and attack are disabled again on
            // every tick a screen is up. The separate phone navigation controls stay readable for
            // the menu.
            Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)Control.Phone, true);
            Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)Control.Attack, true);
            DrawResultScreen(Strings.DialogTitle, Strings.DialogText, Strings.DialogAcceptLabel, Strings.DialogCancelLabel);

            // IsControlJustPressed is true only on the frame of the press. This Select therefore
            // starts the quiz from the next tick without also answering its first question.
            if (Game.IsControlJustPressed(Control.PhoneSelect))
            {
                showCitizenshipDialog = false;
                m_quizActive = true;
                m_quizIndex = 0;
                m_answerIndex = 0;
                m_correctAnswers = 0;
                return;
            }
            else if (Game.IsControlJustPressed(Control.PhoneCancel))
            {
                // Declining only closes the dialog; no quiz state is touched.
                showCitizenshipDialog = false;
                GTA.UI.Notification.Show(Strings.DialogDeclinedMessage);
                return;
            }
        }
        else if (m_quizActive && m_quizIndex >= 0 && m_quizIndex < citizenshipTestQuestions.Count)
        {
            Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)Control.Phone, true);
            Function.Call(Hash.DISABLE_CONTROL_ACTION, 0, (int)Control.Attack, true);
            DrawQuestionMenu();

            if (Game.IsControlJustPressed(Control.PhoneUp))
            {
                // Up and Down are clamped rather than wrapping, so with 4 options the index stays
                // within 0 to 3.
                if (m_answerIndex > 0) m_answerIndex--;
            }
            if (Game.IsControlJustPressed(Control.PhoneDown))
            {
                if (m_answerIndex < citizenshipTestQuestions[m_quizIndex].options.Count - 1) m_answerIndex++;
            }

            if (Game.IsControlJustPressed(Control.PhoneSelect))
            {
                // Each Select scores the highlighted option and moves to the next question. After
                // the last question m_quizIndex equals Count, which ends the quiz branch and opens
                // the result screen.
                if (citizenshipTestQuestions[m_quizIndex].options[m_answerIndex].correct)
                {
                    m_correctAnswers++;
                }
                m_quizIndex++;
                if (m_quizIndex >= citizenshipTestQuestions.Count)
                {
                    // End of test - show results
                    m_quizActive = false;
                    m_resultShowing = true;
                }
                else
                {
                    m_answerIndex = 0;
                }
            }
            // Cancel is honoured only when the current question allows it. It drops the attempt
            // and resets both indices to -1, leaving m_correctAnswers until the next quiz start
            // resets it.
            if (Game.IsControlJustPressed(Control.PhoneCancel) && citizenshipTestQuestions[m_quizIndex].allowCancel)
            {
                m_quizActive = false;
                m_quizIndex = -1;
                m_answerIndex = -1;
                GTA.UI.Notification.Show(Strings.QuizCancelledMessage);
                return;
            }
        }
        else if (m_resultShowing)
        {
            // The pass mark is a fixed 4 correct answers whatever the question count: with 6
            // questions, 4 passes and 3 fails.
            string resultTitle = m_correctAnswers >= 4 ? Strings.PassTitle : Strings.FailTitle;
            string resultText = m_correctAnswers >= 4 ? Strings.PassText : Strings.FailText;
            string acceptLabel = m_correctAnswers >= 4 ? Strings.PassAcceptLabel : Strings.FailAcceptLabel;
            // The passed screen reuses the dialog's cancel label; the failed screen has its own.
            string cancelLabel = m_correctAnswers >= 4 ? Strings.DialogCancelLabel : Strings.FailCancelLabel;

            DrawResultScreen(resultTitle, resultText, acceptLabel, cancelLabel);

            if (Game.IsControlJustPressed(Control.PhoneSelect))
            {
                // Select grants the card on a pass. On a fail it reopens the application dialog so
                // the test can be taken again.
                m_resultShowing = false;

                // Only create citizenship card if they passed
                if (m_correctAnswers >= 4)
                {
                    hasCitizenship = true;

                    // Grant the citizenship card item through the HUD mod
                    if (VHud_Mod.Instance != null)
                    {
                        // The card item is granted only when the VHud_Mod instance exists; the
                        // notification below is shown either way.
                        VHud_Mod.Instance.GrantCitizenshipCardItem();
                    }

                    GTA.UI.Notification.Show(Strings.CardGrantedMessage, false);
                    return;
                }

                // Failed: show the application dialog again
                showCitizenshipDialog = true;
                return;
            }
            if (Game.IsControlJustPressed(Control.PhoneCancel))
            {
                // Cancel closes the result screen without granting anything, even after a pass.
                m_resultShowing = false;
            }
        }
    }

    /// <summary>
    /// Draws the active citizenship question menu.
    /// </summary>
    private void DrawQuestionMenu()
    {
        // DRAW_RECT takes centre coordinates. A full-screen dim layer is drawn first, then a panel
        // 0.6 wide and 0.8 tall spanning y 0.1 to 0.9, which holds the title, sprite, question,
        // options and hint.
        DrawRect(0.5f, 0.5f, 1.0f, 1.0f, 0, 0, 0, 150);
        DrawRect(0.5f, 0.5f, 0.6f, 0.8f, 30, 30, 50, 230);
        DrawText(Strings.DialogTitle, 0.5f, 0.12f, 0.8f, Color.White, true);
        Function.Call(Hash.DRAW_SPRITE, Strings.SpriteDictionary, Strings.SpriteName, 0.5f, 0.25f, 0.14f, 0.22f, 0f, 255, 255, 255, 255);

        float questionY = 0.4f;
        DrawText(citizenshipTestQuestions[m_quizIndex].title, 0.5f, questionY, 0.42f, Color.White);

        float optionY = 0.47f;
        for (int j = 0; j < citizenshipTestQuestions[m_quizIndex].options.Count; j++)
        {
            // Options are spaced 0.08 apart from 0.47, so four options sit at 0.47, 0.55, 0.63 and
            // 0.71, above the hint at 0.84.
            float yPos = optionY + j * 0.08f;
            // The highlighted option gets the selected prefix and lime colour, and the others get
            // a space. Each label is wrapped at 100 characters.
            string itemText = (m_answerIndex == j ? Strings.SelectedPrefix : Strings.Space) + WrapText(citizenshipTestQuestions[m_quizIndex].options[j].label, 100);
            Color color = m_answerIndex == j ? Color.Lime : Color.White;
            DrawTextExt(itemText, 0.24f, yPos, 0.34f, color);
        }
        DrawText(Strings.QuizControlsHint, 0.5f, 0.84f, 0.35f, Color.LightGray, true);
    }

    /// <summary>
    /// Wraps long text to fit the quiz menu width.
    /// </summary>
    /// <param name="text">Text to wrap.</param>
    /// <param name="maxWidth">Maximum characters per line.</param>
    /// <returns>Wrapped text.</returns>
    private string WrapText(string text, int maxWidth)
    {
        // Text that already fits is returned unchanged. Longer text is split on single spaces and
        // greedily packed into lines.
        if (text.Length <= maxWidth) return text;
        List<string> lines = new List<string>();
        string[] words = text.Split(' ');
        string currentLine = Strings.Empty;
        foreach (var word in words)
        {
            // The separating space counts only when the line already has text. With maxWidth 10,
            // "aaaa bbbb cc" gives "aaaa bbbb" (9 characters), because adding " cc" would make 12;
            // "cc" then starts the next line.
            if (currentLine.Length + (currentLine != Strings.Empty ? 1 : 0) + word.Length <= maxWidth)
            {
                currentLine += (currentLine == Strings.Empty ? Strings.Empty : Strings.Space) + word;
            }
            else
            {
                if (currentLine != Strings.Empty)
                    lines.Add(currentLine);
                // A word longer than maxWidth is cut into fixed chunks: a 25-character word at
                // width 10 becomes lines of 10, 10 and 5. The next word then starts a fresh line.
                if (word.Length > maxWidth)
                {
                    for (int i = 0; i < word.Length; i += maxWidth)
                    {
                        lines.Add(word.Substring(i, Math.Min(maxWidth, word.Length - i)));
                    }
                    currentLine = Strings.Empty;
                }
                else
                {
                    currentLine = word;
                }
            }
        }
        if (currentLine != Strings.Empty)
            lines.Add(currentLine);
        // Lines are joined with the LineBreak constant into one string for a single text draw.
        return string.Join(Strings.LineBreak, lines);
    }

    /// <summary>
    /// Draws a centered, wrapped text overlay.
    /// </summary>
    /// <param name="text">Text to draw.</param>
    /// <param name="x">Normalized X position.</param>
    /// <param name="y">Normalized Y position.</param>
    /// <param name="scale">Text scale.</param>
    /// <param name="color">Text color.</param>
    private void DrawText(string text, float x, float y, float scale, System.Drawing.Color color)
    {
        // Used by the five-argument calls, such as the question prompt: font 0, centred, wrapped
        // between 0.2 and 0.8 of screen width. Text settings apply only to the next draw, so they
        // are set again on every call.
        Function.Call(Hash.SET_TEXT_FONT, 0);
        Function.Call(Hash.SET_TEXT_SCALE, scale, scale);
        Function.Call(Hash.SET_TEXT_COLOUR, color.R, color.G, color.B, 255);
        Function.Call(Hash.SET_TEXT_WRAP, 0.2f, 0.8f);
        Function.Call(Hash.SET_TEXT_CENTRE, true);
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, Strings.TextEntry);
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x, y);
    }

    /// <summary>
    /// Draws left-aligned text with wider wrapping for menu entries.
    /// </summary>
    /// <param name="text">Text to draw.</param>
    /// <param name="x">Normalized X position.</param>
    /// <param name="y">Normalized Y position.</param>
    /// <param name="scale">Text scale.</param>
    /// <param name="color">Text color.</param>
    private void DrawTextExt(string text, float x, float y, float scale, System.Drawing.Color color)
    {
        Function.Call(Hash.SET_TEXT_FONT, 0);
        Function.Call(Hash.SET_TEXT_SCALE, scale, scale);
        Function.Call(Hash.SET_TEXT_COLOUR, color.R, color.G, color.B, 255);
        // Left-aligned with wider wrap limits of 0.1 to 0.9, for the option rows drawn from x
        // 0.24.
        Function.Call(Hash.SET_TEXT_WRAP, 0.1f, 0.9f);
        Function.Call(Hash.SET_TEXT_CENTRE, false);
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, Strings.TextEntry);
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x, y);
    }

    /// <summary>
    /// Draws a multi-line result screen for the citizenship quiz.
    /// </summary>
    /// <param name="title">Screen title.</param>
    /// <param name="text">Screen body text.</param>
    /// <param name="accept">Accept prompt.</param>
    /// <param name="cancel">Cancel prompt.</param>
    private void DrawResultScreen(string title, string text, string accept, string cancel)
    {
        // The panel spans y 0.325 to 0.675, so the title at 0.36, body at 0.44 and prompt line at
        // 0.6 all fall inside it. The same layout serves the application dialog and the pass and
        // fail screens.
        DrawRect(0.5f, 0.5f, 0.45f, 0.35f, 30, 30, 50, 230);
        DrawText(title, 0.5f, 0.36f, 0.6f, Color.White, true);
        DrawText(text, 0.5f, 0.44f, 0.42f, Color.White, true);
        DrawText(Strings.PromptStart + accept + Strings.PromptSeparator + cancel, 0.5f, 0.6f, 0.35f, Color.LightGray, true);
    }

    /// <summary>
    /// Draws outlined text using native GTA text rendering.
    /// </summary>
    /// <param name="text">Text to draw.</param>
    /// <param name="x">Normalized X position.</param>
    /// <param name="y">Normalized Y position.</param>
    /// <param name="scale">Text scale.</param>
    /// <param name="color">Text color.</param>
    /// <param name="centered">Whether the text is centered.</param>
    private void DrawText(string text, float x, float y, float scale, Color color, bool centered)
    {
        // Six-argument overload: font 7 with an outline and optional centring. Unlike the other
        // two text helpers, it sets no wrap range.
        Function.Call(Hash.SET_TEXT_FONT, 7);
        Function.Call(Hash.SET_TEXT_SCALE, scale, scale);
        Function.Call(Hash.SET_TEXT_COLOUR, color.R, color.G, color.B, 255);
        Function.Call(Hash.SET_TEXT_CENTRE, centered);
        Function.Call(Hash.SET_TEXT_OUTLINE, true);
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, Strings.TextEntry);
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x, y);
    }

    /// <summary>
    /// Draws a filled rectangle.
    /// </summary>
    /// <param name="x">Normalized center X position.</param>
    /// <param name="y">Normalized center Y position.</param>
    /// <param name="width">Normalized width.</param>
    /// <param name="height">Normalized height.</param>
    /// <param name="red">Red channel.</param>
    /// <param name="green">Green channel.</param>
    /// <param name="blue">Blue channel.</param>
    /// <param name="alpha">Alpha channel.</param>
    private void DrawRect(float x, float y, float width, float height, int red, int green, int blue, int alpha)
    {
        Function.Call(Hash.DRAW_RECT, x, y, width, height, red, green, blue, alpha);
    }

    /// <summary>
    /// Shows vanilla help text.
    /// </summary>
    /// <param name="text">Text to show.</param>
    private void ShowHelpTextThisFrame(string text)
    {
        // Help text must be requested each frame to stay visible. OnTick calls this on every tick
        // the player is within 3 m of the NPC.
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_HELP, Strings.TextEntry);
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_HELP, 0, false, true, -1);
    }
}
