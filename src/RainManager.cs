using System;
using UnityEngine;
/// <summary>
/// Hands out the pre-generated rain meshes in turn.
/// </summary>
public class RainManager : MonoBehaviour {
    private int currMeshIndex;
    /**
	 * Array of meshes from Unity4's precalculation process.
	 * If this is not set, Unity3-style billboarding will kick in instead.
	 */
    public Mesh[] preGennedMeshes;
    /**
	 * Minimum y position for the top left corner of the area
	 * we make particles in. If the camera looks down enough,
	 * it may see above this, which causes the particle effect
	 * to show a seam - and look pretty unnatural.
	 * If your scene 'camera' never goes below 50 degrees, it may be
	 * OK to set it to the initial Y position of the 'camera', 
	 * which is a pretty small value for performance win(as more
	 * particles are on screen).
	 */
    public float minYPosition = 5.0F;

    /**
	 * Number of particles shown on screen at any one time.
	 */
    public int numberOfParticles = 400;

    /**
	 * Width and depth of the area in which particles will be made.
	 * Particles are created in that area at random positions.
	 */
    public float areaSize = 40;

    /**
	 * Height of the area where particles will be created.
	 */
    public float areaHeight = 15;

    /**
	 * How fast particles should move downwards.
	 * Sign(-/+) has no significance.
	 */
    public float fallingSpeed = 23;
    /**
	 * Size of each particle. If you are using Unity3-style billboard
	 * mode (no pre-genned meshes), the size value directly transforms into
	 * the billboarded quad's vertices.XY.
	 */
    public float particleSize = 0.2F;

    /**
	 * How randomly particles should spin around their own X/Y/Z axis.
	 * Makes the flakes look a bit more jumpy and random.
	 */
    public float flakeRandom = 0.1F; 
	
    public Mesh GetPreGennedMesh ()
    {
        // Cycles through the meshes: with 3 of them, calls return 0, 1, 2, 0… An empty array makes
        // the modulo throw DivideByZeroException.
        return preGennedMeshes[currMeshIndex++ % preGennedMeshes.Length];
    }
}
