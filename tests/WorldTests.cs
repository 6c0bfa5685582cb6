using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Cameras;
using Xunit;

public class WorldTests
{
    class Rig : PivotBasedCameraRig
    {
        public Transform Cam => m_Cam;
        public Transform Pivot => m_Pivot;
    }

    [Fact]
    public void CameraFollowsTheTargetWithinItsLimitsAndScrollsTheLayersAgainstIt()
    {
        World.Reset();
        var target = World.Obj("Target", 2, 0);
        var cam = World.Obj("Camera", 0, 3).AddComponent<CameraParallax>();
        cam.target = target.transform;
        cam.minLimit = 0; cam.maxLimit = 10;
        var layer = World.Obj("Layer", 0, 0, cam.transform);
        cam.itensParallax = new System.Collections.Generic.List<CameraParallax.ItemParallax>
        {
            new CameraParallax.ItemParallax { item = layer.transform, minLimit1 = -5, maxLimit1 = 5, moveFactor = 1 },
        };
        Engine.Run(0.1f);
        Assert.Equal(new Vector3(2, 3, -10), cam.transform.position);

        float before = layer.transform.localPosition.x;
        target.transform.position = new Vector3(4, 0, 0);
        Engine.Step(0.5f);
        Assert.Equal(before - 0.5f, layer.transform.localPosition.x, 3);
        target.transform.position = new Vector3(20, 0, 0);
        Engine.Run(0.1f);
        Assert.Equal(10, cam.transform.position.x, 3);
        target.transform.position = new Vector3(-20, 0, 0);
        Engine.Run(0.1f);
        Assert.Equal(0, cam.transform.position.x, 3);
    }

    [Fact]
    public void PivotBasedCameraRigFindsItsCameraAndPivotOnAwake()
    {
        World.Reset();
        var rigObject = World.Obj("Rig");
        var pivot = World.Obj("Pivot", 0, 1, rigObject.transform);
        var cam = World.Obj("Camera", 0, 0, pivot.transform);
        cam.AddComponent<Camera>();
        var rig = rigObject.AddComponent<Rig>();
        Assert.Same(cam.transform, rig.Cam);
        Assert.Same(pivot.transform, rig.Pivot);
    }

    [Fact]
    public void SceneTimersLoadTheirScenesOnScaledTime()
    {
        World.Reset();
        Time.timeScale = 0;
        var counter = World.Obj("Contagem").AddComponent<ContagemTrocaCena>();
        Engine.Run(3.9f);
        Assert.Equal("", SceneManager.GetActiveScene().name);
        Engine.Run(0.2f);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("StartGame", SceneManager.GetActiveScene().name);
        Assert.True(counter == null);

        var show = World.Obj("Show").AddComponent<MudaCenaTempo>();
        show.TempoExibicao = 2; show.proxCena = "Menu";
        Engine.Run(1.9f);
        Assert.Equal("StartGame", SceneManager.GetActiveScene().name);
        Engine.Run(0.2f);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }
}
