/*
 * Checks three scene components the territory view relies on: DummyForMonsterCam hiding and
 * restoring what stands near a monster, SetTintColorwithChildren fading its child renderers' tint
 * before turning off or switching at once when forced, and CameraFacing turning an object to the
 * reference camera. Each test builds its objects directly and advances time with FrameLoop.
 */
using UnityEngine;
using Xunit;

// The territory, camera and effect parts that the game's callers rely on.
public class TerritoryCameraTests
{
    [Fact]
    public void MonsterCamDummyHidesOnlyWhatStandsNearTheMonsterAndBringsItBack()
    {
        GameObject field = new GameObject("field");
        GameObject monster = new GameObject("monster");
        monster.transform.SetParent(field.transform);
        GameObject near = new GameObject("near");
        near.transform.SetParent(field.transform);
        near.transform.position = new Vector3(2f, 0f, 0f);
        GameObject far = new GameObject("far");
        far.transform.SetParent(field.transform);
        far.transform.position = new Vector3(10f, 0f, 0f);

        DummyForMonsterCam dummy = new GameObject("dummy").AddComponent<DummyForMonsterCam>();
        // With a distance of 3, near (2 units away) is hidden, while far (10 away) and the monster
        // itself stay active.
        dummy.SetInfo(monster.transform, 3);
        dummy.HideNear();

        Assert.True(monster.activeSelf);
        Assert.False(near.activeSelf);
        Assert.True(far.activeSelf);

        dummy.UndoHideNear();
        Assert.True(near.activeSelf);
    }

    [Fact]
    public void PlateArrowFadesOutBeforeTurningOffUnlessForced()
    {
        GameObject arrow = new GameObject("arrow");
        MeshRenderer renderer = new GameObject("mesh").AddComponent<MeshRenderer>();
        renderer.transform.SetParent(arrow.transform);
        SetTintColorwithChildren tint = arrow.AddComponent<SetTintColorwithChildren>();

        // A non-forced off starts a fade: half the fade time later the object is still active and
        // the tint alpha lies strictly between 0 and 1.
        tint.SetActive(false, false);
        FrameLoop.RunFrame(tint.fadeTime / 2f);
        Assert.True(arrow.activeSelf);
        float half = renderer.material.GetColor(SetTintColorwithChildren.TINT_PROPERTY).a;
        Assert.True(half > 0f && half < 1f);

        // Three more half-fade-time frames run past the fade's end, and only then is the object
        // turned off.
        FrameLoop.RunFrames(3, tint.fadeTime / 2f);
        Assert.False(arrow.activeSelf);

        // Forced calls act at once: on comes back at full alpha, and off turns the object off
        // without a fade.
        tint.SetActive(true, true);
        Assert.True(arrow.activeSelf);
        Assert.Equal(1f, renderer.material.GetColor(SetTintColorwithChildren.TINT_PROPERTY).a);
        tint.SetActive(false, true);
        Assert.False(arrow.activeSelf);
    }

    [Fact]
    public void HeadupBillboardTurnsToTheReferenceCamera()
    {
        Camera camera = new GameObject("C4").AddComponent<Camera>();
        camera.transform.rotation = Quaternion.Euler(45f, 30f, 0f);
        CameraFacing facing = new GameObject("headup").AddComponent<CameraFacing>();
        facing.referenceCamera = camera;

        FrameLoop.RunFrame();
        // Normally the object's forward is the camera's forward negated; reverseFace makes it
        // match the camera's forward while keeping the camera's up.
        Assert.True(Vector3.Distance(-camera.transform.forward, facing.transform.forward) < 1e-4f);

        facing.reverseFace = true;
        FrameLoop.RunFrame();
        Assert.True(Vector3.Distance(camera.transform.forward, facing.transform.forward) < 1e-4f);
        Assert.True(Vector3.Distance(camera.transform.up, facing.transform.up) < 1e-4f);
    }
}
