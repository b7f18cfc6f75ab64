/*
 * Builds a scene with a ball tagged Player and cylinders made from "x,z" strings, then steps it
 * and prints the ball's position each simulated second; LayOut must run before Run, which steps
 * the Scene that LayOut creates.
 */
using UnityEngine;

public static class Example
{
    public static Movements LayOut(params string[] cylinders)
    {
        new Scene();
        var ball = new GameObject { tag = "Player" };
        ball.AddComponent<Collider>();
        var pivot = new GameObject();
        var movements = ball.AddComponent<Movements>();
        movements.Speed = 5;
        movements.CircleRadius = 1.5F;
        // A string such as "4,0" gives a cylinder at (4, 0, 0); all cylinders share one pivot
        // object.
        movements.AllCylinders = cylinders.Select(c => c.Split(',').Select(float.Parse).ToArray()).Select(c =>
        {
            var cylinder = new GameObject { transform = { position = new(c[0], 0, c[1]) } };
            cylinder.AddComponent<SphereCollider>();
            cylinder.AddComponent<RotateHelper>().Rotatarcenter = pivot;
            return cylinder.transform;
        }).ToArray();
        return movements;
    }

    public static Movements Run(Movements ball, int steps)
    {
        for (int i = 0; i < steps; i++) Scene.Current.Step();
        return ball;
    }

    static void Main(string[] args)
    {
        var ball = LayOut(args);
        // 50 steps of 0.02 s make up each printed second.
        for (int second = 1; second <= 40; second++)
            Console.WriteLine($"{second,2} s {Run(ball, 50).transform.position} Move {ball.Move} Rotate {ball.Rotate}");
    }
}
