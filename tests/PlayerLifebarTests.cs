/*
 * Tests PlayerLifebar only through its static Create factory and public methods, then read results
 * back through its exposed components. They check heart colors under the root transform, the emoji
 * image's alpha, scale and size, and the canvas group's alpha.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerLifebarTests
{
    /// <summary>
    /// Parents each bar to a new GameObject at a local offset of (0, 2, 0).
    /// </summary>
    private static PlayerLifebar Create(int maxHP)
    {
        return PlayerLifebar.Create(new GameObject("Player").transform, new Vector3(0, 2, 0), maxHP);
    }

    // The hearts under root, as W (white) and B (black).
    private static string Hearts(PlayerLifebar lifebar)
    {
        Transform root = lifebar.ccrootTransform;
        // Reads hearts in child order, and any color other than exact white counts as B.
        return string.Concat(Enumerable.Range(0, root.childCount).Select(i => root.GetChild(i).GetComponent<Image>().color.Equals(Color.white) ? "W" : "B"));
    }

    [Fact]
    public void Create_PutsOneWhiteHeartPerHPOverTheTarget()
    {
        GameObject player = new GameObject("Player");
        PlayerLifebar lifebar = PlayerLifebar.Create(player.transform, new Vector3(0, 2, 0), 5);

        Assert.Equal("WWWWW", Hearts(lifebar));
        Assert.Same(player.transform, lifebar.transform.parent);
        Assert.Equal(new Vector3(0, 2, 0), lifebar.transform.localPosition);
        Assert.Equal(0, lifebar.ccemoji_Image.color.a);
    }

    [Fact]
    public void BeAttackAndRecover_RecolorTheHeartsLostOrRegained_HPHeldBetweenZeroAndMaxHP()
    {
        PlayerLifebar lifebar = Create(5);

        // Worked trace with 5 HP: hit 2 leaves 3 (WWWBB), recover 9 stops at 5, hit 1 leaves 4,
        // hit 9 stops at 0, and recover 1 relights only the first heart.
        lifebar.BeAttack(2);
        Assert.Equal("WWWBB", Hearts(lifebar));
        lifebar.Recover(9);
        Assert.Equal("WWWWW", Hearts(lifebar));
        lifebar.BeAttack(1);
        Assert.Equal("WWWWB", Hearts(lifebar));
        lifebar.BeAttack(9);
        Assert.Equal("BBBBB", Hearts(lifebar));
        lifebar.Recover(1);
        Assert.Equal("WBBBB", Hearts(lifebar));
    }

    [Fact]
    public void ShowEmoji_ShowsTheSpriteAtItsOwnSize_AndAnEmptyNameHidesIt()
    {
        PlayerLifebar lifebar = Create(3);

        lifebar.ShowEmoji("emoji_smile");
        Assert.Equal("emoji_smile", lifebar.ccemoji_Image.sprite.name);
        Assert.Equal(1, lifebar.ccemoji_Image.color.a);
        Assert.Equal(new Vector3(1, 1, 1), lifebar.ccemojiTransform.localScale);
        Assert.Equal(new Vector2(16, 16), lifebar.ccemoji_RectTransform.sizeDelta);

        // An empty name hides the emoji by both zero alpha and zero scale.
        lifebar.ShowEmoji("");
        Assert.Equal(0, lifebar.ccemoji_Image.color.a);
        Assert.Equal(Vector3.zero, lifebar.ccemojiTransform.localScale);
    }

    [Fact]
    public void HideAndShow_FadeTheWholeBar()
    {
        PlayerLifebar lifebar = Create(3);

        lifebar.Hide();
        Assert.Equal(0, lifebar.ccPlayerLifebar_CanvasGroup.alpha);
        lifebar.Show();
        Assert.Equal(1, lifebar.ccPlayerLifebar_CanvasGroup.alpha);
    }

    [Fact]
    public void Create_TwiceFromTheSamePrefab_GivesEachBarOnlyItsOwnHearts()
    {
        PlayerLifebar first = Create(5);
        // Builds a smaller second bar after the first, then checks neither bar shows the other's
        // hearts.
        PlayerLifebar second = Create(3);

        Assert.Equal("WWWWW", Hearts(first));
        Assert.Equal("WWW", Hearts(second));
    }
}
