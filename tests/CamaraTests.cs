// The camera follows, zooms in a zone and plays its sequence.
using UnityEngine;
using Xunit;

public class CamaraTests : Escena
{
    [Fact]
    public void TheCameraEasesToTheTargetWithXKeptBetweenTheLimits()
    {
        var seguir = Nuevo<Camera2DFollow>();
        (seguir.target, seguir.camLimitLeft, seguir.camLimitRight) = (Punto(10, 5), Punto(-4, 0), Punto(8, 0));
        Engine.Step();
        // One frame covers 4% of the way from the origin toward (10, 5, -10), giving 0.4, 0.2 and
        // -0.4.
        Assert.Equal(new Vector3(0.4f, 0.2f, -0.4f), seguir.transform.position);
        Engine.Run(10);
        // After ten seconds x stops at the right limit of 8, short of the target's 10.
        Assert.Equal((8f, 5f, -10f), (seguir.transform.position.x, System.MathF.Round(seguir.transform.position.y, 3), System.MathF.Round(seguir.transform.position.z, 3)));
        seguir.target.position = new Vector3(-20, 0, 0);
        Engine.Run(10);
        Assert.Equal(-4, seguir.transform.position.x);
    }

    [Fact]
    public void AZoomZoneBlendsTheFieldOfViewInPointEightSeconds()
    {
        var camara = Nuevo<Camera>(tag: "MainCamera");
        var zona = Nuevo<TriggerFOVCamara>();
        zona.FOV = 30;
        Tocar(zona, Nuevo<Rigidbody2D>(tag: "Caja"));
        Tocar(zona, Robot());
        // 59.25 is one fortieth of the 30-degree gap, taken at the robot's contact with no frame
        // stepped; a box increment would push it lower. Forty 0.02-second steps make the 0.8
        // seconds.
        Assert.Equal(60 - 30 * 0.025f, camara.fieldOfView, 3);
        Engine.Run(0.38f);
        // 0.38 s is 19 more steps, 20 of 40 in all: halfway, 45.
        Assert.Equal(45, camara.fieldOfView, 3);
        Engine.Run(1);
        Assert.Equal(30, camara.fieldOfView);
    }

    [Fact]
    public void SequenceZeroPlaysItsEightEventsInOrder()
    {
        var camara = Nuevo<Camera>(tag: "MainCamera");
        Nuevo<EventosCamara>();
        Engine.Step();
        // The eight events are this placement, the FOV rise to 50 in about 20 s, five tilts of 0.7
        // to 1.9 s each, and a pan to x = -35 in about 18 s.
        Assert.Equal(new Vector3(0.67f, -1.54f, -5), camara.transform.position);
        Assert.Equal(10, camara.fieldOfView, 1);
        Assert.Equal(20, Hasta(() => camara.fieldOfView == 50, 21), 1);
        foreach (float inclinacion in new[] { -10, 10, -10, 10, 0 })
            Assert.InRange(Hasta(() => camara.transform.rotation == Quaternion.Euler(0, 0, inclinacion), 2), 0.7f, 1.9f);
        Assert.Equal(18, Hasta(() => camara.transform.position.x == -35, 20), 0);
        Assert.Equal(50, camara.fieldOfView);
    }
}
