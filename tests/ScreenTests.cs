/*
 * Checks the map's layout at two screen sizes and the per-vertex colours of the Gradient mesh
 * effect. It also checks that one AdmobSetting survives a scene reload, with each interstitial
 * call showing its own ad.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : GameTest
{
    [Theory]
    [InlineData(1080, 1920, 8f, 640f)]
    [InlineData(1125, 2436, 10f, 779.52f)]
    public void TheMapFitsTheScreen(int width, int height, float orthographicSize, float topBarY)
    {
        OpenMap(width, height);

        Assert.Equal(orthographicSize, Camera.main.orthographicSize);
        Assert.Equal(topBarY, Find<Image>("TopBar").transform.localPosition.y, 0.01f);
        Assert.Equal(1480f, Find<RectTransform>("Viewport").sizeDelta.y);
        Assert.Equal(1900f, Find<RectTransform>("Content").sizeDelta.y);
    }

    [Fact]
    public void GradientColoursEachVertexByItsHeight()
    {
        Gradient gradient = new GameObject("Title").AddComponent<Gradient>();
        VertexHelper mesh = new VertexHelper();
        // Heights are given out of order, so the colour must follow each vertex's y, not its
        // index: 100 is the top, 0 the bottom and 50 the middle.
        foreach (float y in new[] { 100f, 0f, 50f })
        {
            mesh.AddVert(new UIVertex { position = new Vector3(0, y, 0) });
        }

        gradient.ModifyMesh(mesh);

        byte[] reds = Enumerable.Range(0, 3).Select(i =>
        {
            UIVertex vertex = new UIVertex();
            mesh.PopulateUIVertex(ref vertex, i);
            return vertex.color.r;
        }).ToArray();
        // The midpoint's red is half of 255, which is 127.5. It is expected as 127, so the
        // fraction is dropped rather than rounded.
        Assert.Equal(new byte[] { 255, 0, 127 }, reds);
    }

    [Fact]
    public void EachCallShowsItsOwnInterstitialAndOneAdmobSettingIsKept()
    {
        OpenMap();
        AdmobSetting kept = AdmobSetting.instance;
        Click("Level");
        SceneManager.LoadScene("Map");
        // Loading Map again must not add a second AdmobSetting; the instance from the first load
        // is kept.
        Assert.Same(kept, AdmobSetting.instance);
        Assert.Single(Engine.Objects, o => o.GetComponent<AdmobSetting>() != null);

        kept.reqestInterstitial();
        kept.showinterstitial();
        kept.showinterstitial(false);

        // The two shown lines must be consecutive: first the map interstitial from the default
        // call, then the game-over one from the call with false.
        Assert.Matches("Interstitial shown: map-interstitial-android\n[^\n]*Interstitial shown: game-over-interstitial-android", log.ToString());
    }
}
