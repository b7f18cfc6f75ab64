/*
 * Checks the Movements behaviour through Example's scene: each test lays out cylinders, runs steps
 * and asserts on the ball and on each cylinder's RotateHelper flags. Run keeps stepping the same
 * ball and scene, so repeated calls add up their steps.
 */
using UnityEngine;
using Xunit;
using static Example;

public class Jobs
{
    static RotateHelper Cylinder(Movements ball, int i) => ball.AllCylinders[i].GetComponent<RotateHelper>();

    [Fact]
    public void StartSizesTheTriggers() => Assert.All(Run(LayOut("4,0", "0,6"), 1).AllCylinders,
        c => Assert.Equal(1.5F, c.GetComponent<SphereCollider>().radius));

    [Fact]
    public void SeekHeadsForTheNearest()
    {
        var ball = LayOut("0,6", "4,0");
        ball.transform.position = Vector3.up;
        // From (0, 1, 0) the cylinder at (4, 0) is about 4.1 away against about 6.1 for (0, 6), so
        // index 1 is chosen, and one step at speed 5 moves x by 0.1.
        Assert.True(Cylinder(Run(ball, 1), 1).NowCylinder);
        Assert.True(Vector3.Distance(ball.transform.position, new(0.1F, 1, 0)) < 1E-5F);
    }

    [Fact]
    public void OrbitSwingsTheBallOnce()
    {
        var ball = Run(LayOut("4,0"), 26);
        var caught = ball.transform.position;
        // Steps add up: 26, then 251, then 477 in all.
        Assert.Equal(5.4F, Run(ball, 225).transform.position.x, 2);
        Assert.True(Vector3.Distance(Run(ball, 226).transform.position, caught) < 0.1F);
        Assert.False(ball.Rotate || Cylinder(ball, 0).NowCylinder || ball.transform.parent != null);
    }

    [Fact]
    public void ReturnsToTheStart()
    {
        var ball = Run(LayOut("4,0", "0,6", "-5,2", "-4,-4", "2,-5", "6,-3"), 4000);
        Assert.All(ball.AllCylinders, c => Assert.True(c.GetComponent<RotateHelper>().Used));
        Assert.True(Vector3.Distance(ball.transform.position, default) < 0.1F);
    }

    [Fact]
    public void OnlyThePlayerIsCaughtAndOnlyByTheCurrentCylinder()
    {
        var ball = LayOut("4,0", "5,2");
        // An untagged collider placed inside cylinder 0's radius.
        new GameObject().AddComponent<Collider>().transform.position = new(4, 0, 0);
        Assert.False(Cylinder(Run(ball, 1), 0).Used);
        Assert.False(Cylinder(Run(ball, 299), 1).Used);
    }
}
