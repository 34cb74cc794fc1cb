/*
 * Checks localization through RosettaStone. The culture is chosen by storing its index under the
 * CultureID player pref. Text already shown changes only once each ILocalizable is told to
 * relocalize. Codes are interpreted into joined, literal and coloured text, and Cyrillic fonts are
 * substituted only in Russian.
 */
using System.Linq;
using GALLAVEL.Localization;
using UnityEngine;
using Xunit;

public class LocalizationTests : GameTest
{
	static void SetCulture(string culture)
	{
		// The pref holds the position of the name in PossibleCultures, not the name itself, so
		// readers must map it back through the same list.
		PlayerPrefs.SetInt("CultureID", RosettaStone.PossibleCultures.IndexOf(culture));
	}

	static void RelocalizeAll(GameObject view)
	{
		// Passing true includes inactive children, so hidden parts of a view are relocalized as
		// well.
		foreach (var l in view.GetComponentsInChildren<MonoBehaviour>(true).OfType<ILocalizable>())
			l.Relocalize();
	}

	[Fact]
	public void DialogTextsAndButtonsFollowTheCultureWhenRelocalized()
	{
		DialogService.Confirmation("QUIT_LEVEL_MESSAGE", "QUIT_LEVEL_TITLE", EPopupTitleColor.Red, "QUIT_LEVEL_CONFIRM", true, "DIALOG_CANCEL", null, null);
		var shown = Run("look\n");
		Assert.Contains("Title: Quit level\n", shown);
		Assert.Contains("Confirm: Quit\n", shown);

		SetCulture("ru");
		// Setting the pref alone leaves the open dialog in English; walking every root makes each
		// localizable reread its texts before the next look.
		foreach (var root in Headless.Roots)
			RelocalizeAll(root);
		shown = Run("wait 0.1\nlook\n");
		Assert.Contains("Title: Выйти из уровня\n", shown);
		Assert.Contains("Message: Покинуть уровень и вернуться в меню?\n", shown);
		Assert.Contains("Confirm: Выйти\n", shown);
		Assert.Contains("Cancel: Отмена\n", shown);
	}

	/// <summary>
	/// In the first case the &lt;5 part is inserted as the literal 5 between the translated parts;
	/// an empty code yields empty text.
	/// </summary>
	[Theory]
	[InlineData("en", "DEFEAT_SPECIFIC_SUMMARY&<5&MUTANT_SNAIL", "Defeat 5 mutant snails")]
	[InlineData("ru", "GY<+>NC<3", "^cFD2F+^cFFFF3")]
	[InlineData("en", "HAT_O_MATIC_SPECIFIC_HAT_COMBINE&2>&<6>&HAT_VIKING", "Rank 2 Viking hat for 6 fuel")]
	[InlineData("en", "", "")]
	public void CodesJoinPartsLiteralsAndColours(string culture, string code, string text)
	{
		SetCulture(culture);
		Assert.Equal(text, RosettaStone.Interpret(code));
	}

	[Fact]
	public void CyrillicFontsReplaceTheOriginalsOnlyInRussian()
	{
		// The replacer object must exist before GetFont is called. Outside Russian the font passed
		// in comes back unchanged, and even in Russian a font without a Cyrillic counterpart, such
		// as Other, is returned as is.
		Object.Instantiate(Resources.Load<GameObject>("Localization/CyrilicFontReplace"));
		var title = Resources.Load<tk2dFontData>("Fonts/Title");
		var other = Resources.Load<tk2dFontData>("Fonts/Other");

		Assert.Same(title, CyrilicFontReplace.GetFont(title));
		SetCulture("ru");
		Assert.Same(Resources.Load<tk2dFontData>("Fonts/TitleCyrillic"), CyrilicFontReplace.GetFont(title));
		Assert.Same(other, CyrilicFontReplace.GetFont(other));
	}
}
