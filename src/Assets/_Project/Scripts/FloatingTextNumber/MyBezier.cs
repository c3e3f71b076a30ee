/*
 * Builds a random curved path between two points for flying coins, as 20 samples of a cubic Bezier
 * curve.
 */
using UnityEngine;

public class MyBezier
{
    static int numberOfPoints = 20;

    public static Vector2[] GetPath(Vector2 s, Vector2 e)
    {
        // Integer Random.Range excludes the top, so control points shift by -4..4 in x and -1..1
        // in y from the ends.
        Vector2 c1 = new Vector2(s.x + Random.Range(-4, 5), s.y + Random.Range(-1, 2));
        Vector2 c2 = new Vector2(e.x + Random.Range(-4, 5), e.y + Random.Range(-1, 2));
        Vector2[] temp = new Vector2[numberOfPoints];

        for (int i = 0; i < numberOfPoints; i++)
        {
            float t = i / (float)(numberOfPoints - 1);
            // Expanded cubic Bezier polynomial; t runs 0 to 1 over 19 steps, so the first sample
            // is s and the last is e.
            temp[i] = (-s + 3 * (c1 - c2) + e) * t * t * t + (3 * (s + c2) - 6 * c1) * t * t + 3 * (c1 - s) * t + s;
        }
        return temp;
    }


}
