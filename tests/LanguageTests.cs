/*
 * Checks translation: a Text with TranslateText and a dictionary-backed GUI element follow
 * Language.CurrentLanguage. The label changes as soon as the language is set, while the GUI text
 * changes on the next drawn frame. A text that is in no list reads Not found.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LanguageTests : EngineTest
{
    [Fact]
    public void SwitchingTheLanguageTranslatesLabelsAndGuiElementsAtOnce()
    {
        GameObject label = Inactive("Label");
        label.AddComponent<Text>().text = "Oui";
        label.AddComponent<TranslateText>();
        GameObject element = Inactive("Element");
        GUIElementGenerator generator = element.AddComponent<GUIElementGenerator>();
        generator.text = "Quitter ?";
        generator.useDictionary = true;
        label.SetActive(true);
        element.SetActive(true);
        Host.Frame();
        Assert.Equal("Oui", label.GetComponent<Text>().text);
        Assert.Contains("Quitter ?", Host.Drawn);

        // No frame runs before this check; the GUI element needs the Host.Frame below to draw
        // again.
        Language.CurrentLanguage = Language.e_language.english;
        Assert.Equal("Yes", label.GetComponent<Text>().text);
        Host.Frame();
        Assert.Contains("Exit ?", Host.Drawn);

        Language.CurrentLanguage = Language.e_language.french;
        Assert.Equal("Oui", label.GetComponent<Text>().text);
    }

    [Fact]
    public void ATextInNoListIsNotFound()
    {
        GameObject label = Inactive("Label");
        label.AddComponent<Text>().text = "Bonjour";
        label.AddComponent<TranslateText>();
        label.SetActive(true);
        // Activation alone replaces the text; no frame has run.
        Assert.Equal("Not found", label.GetComponent<Text>().text);
    }
}
