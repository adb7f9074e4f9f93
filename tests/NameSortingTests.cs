/*
 * Checks name-based sorting. Score holds one list of waste objects per bin, and each
 * FondPoubelleAtteint bin reports collisions to it and shows a happy, sad or neutral sprite. Throw
 * sends a bin the collision message directly and returns the face the bin shows one frame later.
 * The last test covers the collision component, which judges by a flag rather than by names.
 */
using UnityEngine;
using Xunit;

/// <summary>Name-based sorting: Score judges a waste by its name against the bin's name.</summary>
public class NameSortingTests : EngineTest
{
    Score score;

    GameObject Build(params string[] binNames)
    {
        GameObject ui = Inactive("Interface");
        score = ui.AddComponent<Score>();
        // Each list holds a single named object, and a thrown waste matches a list by that name:
        // Can for yellow, Banana for black, Bottle for green.
        score.poubelleJaune = new[] { new Score.element { objet = new GameObject("Can") } };
        score.poubelleNoire = new[] { new Score.element { objet = new GameObject("Banana") } };
        score.poubelleVerte = new[] { new Score.element { objet = new GameObject("Bottle") } };
        ui.SetActive(true);
        GameObject bins = new GameObject("Bins");
        foreach (string name in binNames)
        {
            // The bins are named children, so Throw can find them by name, and a bin's own name
            // decides which list it checks.
            GameObject bin = Inactive(name, bins);
            bin.AddComponent<SpriteRenderer>();
            FondPoubelleAtteint face = bin.AddComponent<FondPoubelleAtteint>();
            face.reglesScore = ui;
            face.spriteNeutre = new Sprite("neutral");
            face.spriteContent = new Sprite("happy");
            face.spriteTriste = new Sprite("sad");
            bin.SetActive(true);
        }
        Host.Frame();
        return bins;
    }

    static string Throw(GameObject bins, string bin, string waste)
    {
        // The waste is named like an instantiated copy, "Can(Clone)", yet still matches "Can", so
        // the matching tolerates that suffix.
        GameObject thrown = new GameObject(waste + "(Clone)");
        thrown.tag = "Waste";
        GameObject target = bins.transform.Find(bin).gameObject;
        target.SendMessage("OnCollisionEnter2D", new Collision2D(thrown));
        Host.Frame();
        return target.GetComponent<SpriteRenderer>().sprite.name;
    }

    [Fact]
    public void BinsJudgeWastesByNameAndTheLabelTurnsRedBelowZero()
    {
        GameObject bins = Build("PoubelleJaune", "PoubelleNoire", "PoubelleVerte");
        Assert.Equal(Color.green, score.apparence.normal.textColor);
        // A right bin adds 1 and a wrong bin takes 1 away, so over the six throws the score runs
        // -1, 0, 1, 2, 1, 0. The label is red at -1 and green at 0.
        Assert.Equal("sad", Throw(bins, "PoubelleVerte", "Can"));
        Assert.Contains("Score : -1", Host.Drawn);
        Assert.Equal(Color.red, score.apparence.normal.textColor);
        Assert.Equal("happy", Throw(bins, "PoubelleJaune", "Can"));
        Assert.Contains("Score : 0", Host.Drawn);
        Assert.Equal(Color.green, score.apparence.normal.textColor);
        Assert.Equal("happy", Throw(bins, "PoubelleNoire", "Banana"));
        Assert.Equal("happy", Throw(bins, "PoubelleVerte", "Bottle"));
        Assert.Equal("sad", Throw(bins, "PoubelleJaune", "Bottle"));
        Assert.Equal("sad", Throw(bins, "PoubelleNoire", "Can"));
        Assert.Contains("Score : 0", Host.Drawn);
    }

    [Fact]
    public void ABinWithAnotherNameChangesNothingAndFacesGoBackToNeutral()
    {
        GameObject bins = Build("PoubelleJaune", "Poubelle");
        // A bin whose name matches no list still shows the sad face but leaves the score at 0.
        Assert.Equal("sad", Throw(bins, "Poubelle", "Can"));
        Assert.Contains("Score : 0", Host.Drawn);
        Throw(bins, "PoubelleJaune", "Can");
        // The happy face still shows 0.5 s after a hit and is back to neutral by 0.8 s.
        Host.Run(0.5f);
        Assert.Equal("happy", bins.transform.Find("PoubelleJaune").GetComponent<SpriteRenderer>().sprite.name);
        Host.Run(0.3f);
        Assert.Equal("neutral", bins.transform.Find("PoubelleJaune").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void CollisionMakesTheBinHappyOrSadForASecond()
    {
        GameObject plastic = Inactive("Plastic");
        collision happy = plastic.AddComponent<collision>();
        plastic.AddComponent<SpriteRenderer>();
        happy.poubelleNormale = new Sprite("normal");
        happy.poubelleContente = new Sprite("happy");
        happy.poubelleTriste = new Sprite("sad");
        happy.estPoubellePlastique = true;
        plastic.SetActive(true);
        GameObject other = (GameObject)Object.Instantiate(plastic);
        // Only estPoubellePlastique is changed on the copy, so the same waste makes one bin happy
        // and the other sad.
        other.GetComponent<collision>().estPoubellePlastique = false;
        Host.Run(1.1f);

        GameObject waste = new GameObject("Waste");
        plastic.SendMessage("OnTriggerEnter2D", waste.AddComponent<BoxCollider2D>());
        other.SendMessage("OnTriggerEnter2D", waste.GetComponent<BoxCollider2D>());
        Host.Frame();
        Assert.Equal("happy", plastic.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("sad", other.GetComponent<SpriteRenderer>().sprite.name);
        // A Unity object reads as false once destroyed. The waste survives the hit frame and is
        // gone a second later, when both faces are back to normal.
        Assert.True(waste);
        Host.Run(1f);
        Assert.False(waste);
        Assert.Equal("normal", plastic.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("normal", other.GetComponent<SpriteRenderer>().sprite.name);
    }
}
