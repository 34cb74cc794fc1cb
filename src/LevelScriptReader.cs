/*
 * Parses a text level script into per-stage board layouts, death-level flags, opening and ending
 * cutscenes and scripted event groups, all filled in by the constructor. Each stage has optional
 * banner and cutscene lines, five layout rows, then event blocks up to a line containing an
 * asterisk. Blank lines and lines starting with # are skipped everywhere, and stage indices are
 * positions in the layout list.
 */
using System.Collections.Generic;
using System.IO;

public class LevelScriptReader {
	List<Dictionary<PiecePosition, PieceUtils.EType>> m_layouts = new List<Dictionary<PiecePosition, PieceUtils.EType>>();
	List<int> m_deathLevels = new List<int>();
	List<List<LevelEvent>> m_events = new List<List<LevelEvent>>();

    Dictionary<int, List<CutSceneSlide>> m_openingCutscenes = new Dictionary<int, List<CutSceneSlide>>();
    Dictionary<int, List<CutSceneSlide>> m_endingCutscenes = new Dictionary<int, List<CutSceneSlide>>();

	public LevelScriptReader(string text) {
		int count = 0;
        var reader = new StringReader(text);
        var line = ReadNextValidLine(reader, ref count);
        // read level layouts (5 lines each)
        while (line != null) {
			int levelIndex = m_layouts.Count; // indice du layout courant

			// read level options (banner lines)
			while (line[0] == '+' || IsOpeningCutScene(line) || IsEndingCutScene(line)) {
				// Plus signs and bars count as separators like spaces, so +dl|death gives dl and
				// death, each adding this stage index.
				if (line[0] == '+') {
					// split escapes
	                var words = line.Split(new[] { " ", "+", "|" }, System.StringSplitOptions.RemoveEmptyEntries);
	                foreach (var word in words) {
						switch (word.ToLower ()) {
						case "deathlevel":
						case "dl":
						case "death":
							m_deathLevels.Add (levelIndex);
							break;
						default:
							UnityEngine.Debug.LogError ("Unreconizable level parameter: " + word + " at line(" + count + ")");
							break;
						}
					}
                }
                else
                {
                    var container = IsOpeningCutScene(line) ? m_openingCutscenes : m_endingCutscenes;

                    // The marker line is followed by a slide count and then that many slide lines.
                    // A second cutscene of the same kind for a stage replaces the first.
                    int lineCount = int.Parse(ReadNextValidLine(reader, ref count));

                    List<CutSceneSlide> cutscene = new List<CutSceneSlide>();

                    // lire les lignes...
                    for (int i = 0; i < lineCount; i++)
                    {
                        line = ReadNextValidLine(reader, ref count);
                        // Fields are split on spaces, so the slide text and texture name are
                        // single words, as in 2.5 Hello intro.
                        var elements = line.Split(new[] { " " }, System.StringSplitOptions.RemoveEmptyEntries); // durée, texte, image

                        // Invariant culture keeps the decimal point as a dot whatever the system
                        // locale.
                        float duration = float.Parse(elements[0], System.Globalization.CultureInfo.InvariantCulture);

                        string slideText = elements[1];
                        string texture = elements[2];

                        cutscene.Add(new CutSceneSlide(duration, slideText, texture));
                    }

                    container[levelIndex] = cutscene;
                }

				// next line
				line = ReadNextValidLine(reader, ref count);
			}

			// read level layout
            var levelFrame = new List<PieceUtils.EType>();
            AddToLayout(levelFrame, line); // store first line already read


			for (int i = 1; i < 5; i++){ // five lines of size 9
				AddToLayout(levelFrame, ReadNextValidLine(reader, ref count));
			}
			var level = new Dictionary<PiecePosition, PieceUtils.EType>();
			for (int i = 0; i < levelFrame.Count; i++) {
				// Tile i lands at column i%9 and row 4 - i/9, so the first line read is row 4. For
				// example, i = 10 gives (1, 3).
				level.Add (new PiecePosition(i%9, 4 - i/9), levelFrame[i]);
			}
			m_layouts.Add (level);

			// read level scripting
			line = ReadNextValidLine(reader, ref count);
			var levelScripting = new List<LevelEvent>();
			while (line != null && !line.Contains ("*")) {
				string[] split = line.Split (new[]{" "}, System.StringSplitOptions.RemoveEmptyEntries);

                // A line with fewer than three counts ends the stage's scripting and is dropped.
                if (split.Length < 3) break;
				// The header holds action, condition and event counts. For example, 2 1 1 reads
				// the next four valid lines as two actions, one condition and one event.
				int actionCount = System.Convert.ToInt32 (split[0]);
				int conditionCount = System.Convert.ToInt32 (split[1]);
				int boardEventCount = System.Convert.ToInt32 (split[2]);

				List<string> actionsTxt = new List<string>();
				List<string> conditionsTxt = new List<string>();
				List<string> eventsTxt = new List<string>();
				for (int i = 0; i < actionCount; i++) {
					actionsTxt.Add (ReadNextValidLine (reader, ref count));
				}
				for (int i = 0; i < conditionCount; i++) {
					conditionsTxt.Add (ReadNextValidLine (reader, ref count));
				}
				for (int i = 0; i < boardEventCount; i++) {
					eventsTxt.Add (ReadNextValidLine (reader, ref count));
				}
				levelScripting.Add (new LevelEvent (actionsTxt, conditionsTxt, eventsTxt));
				// next action
				line = ReadNextValidLine (reader, ref count);
			}
			m_events.Add (levelScripting);

			// next layout
			line = ReadNextValidLine(reader, ref count);
		}
	}

	public int StageCount{ get {return UnityEngine.Mathf.Max(m_layouts.Count, m_events.Count);} } 

	public void AddToLayout(List<PieceUtils.EType> layout, string line){
		string[] tiles = line.Split(new[]{" "}, System.StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < 9; i++) {
			// Rows shorter than nine tiles are padded with -, extra tiles are ignored, and text
			// Interpret cannot map becomes EMPTY.
			layout.Add(PieceUtils.Interpret(tiles.Length > i ? tiles[i] : "-") ?? PieceUtils.EType.EMPTY);
		}
	}

    bool IsOpeningCutScene(string val)
    {
        return val.ToLower() == "opencutscene" || val.ToLower() == "opening" || val.ToLower() == "open";
    }
    bool IsEndingCutScene(string val)
    {
        return val.ToLower() == "endcutscene" || val.ToLower() == "ending" || val.ToLower() == "end";
    }

    string ReadNextValidLine(StringReader r, ref int lineCount)
    {
        string result = r.ReadLine();
        lineCount++;
		// count is bumped for every physical line, skipped ones included, so it holds the line
		// number of the line returned, which the error message reports.
		while (result != null &&  (result.Length == 0 || result[0] == '#')) {
            result = r.ReadLine();
            lineCount++;
        }
        return result;
    }

    public Dictionary<int, List<CutSceneSlide>> OpeningCutscenes => m_openingCutscenes;
    public Dictionary<int, List<CutSceneSlide>> EndingCutscenes => m_endingCutscenes;
    public List<Dictionary<PiecePosition, PieceUtils.EType>> LevelLayouts => m_layouts;
	public List<int> DeathLevels => m_deathLevels;
	public List<List<LevelEvent>> LevelEvents => m_events;
}
