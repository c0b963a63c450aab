/*
 * Spins a Rigidbody about its local x axis from the arrow keys. It feeds the spin rate to a
 * material as a clamped motion amount.
 */
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

public class ExampleWheelController : MonoBehaviour
{
    public float acceleration;
    public Renderer motionVectorRenderer;

    Rigidbody m_Rigidbody;

    static class Uniforms
    {
        /// <summary>
        /// Caches the shader property ID so Update does not look the name up every frame.
        /// </summary>
        internal static readonly int _MotionAmount = Shader.PropertyToID("_MotionAmount");
    }

    void Start()
    {
        m_Rigidbody = GetComponent<Rigidbody>();
        // Capping angular speed at 100 keeps amount within -1..1 before the clamp.
        m_Rigidbody.maxAngularVelocity = 100f;
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.UpArrow))
        {
            m_Rigidbody.AddRelativeTorque(
                new Vector3(-1f * acceleration, 0f, 0f),
                    ForceMode.Acceleration
            );
        }
        else if (Input.GetKey(KeyCode.DownArrow))
        {
            m_Rigidbody.AddRelativeTorque(
                new Vector3(1f * acceleration, 0f, 0f),
                    ForceMode.Acceleration
            );
        }

        // Sign is flipped so forward spin is positive. For example, an angular velocity x of -30
        // gives 0.3, which is clamped to 0.25.
        var amount = (-m_Rigidbody.angularVelocity.x / 100f);

        if (motionVectorRenderer)
        {
            motionVectorRenderer.material
                .SetFloat(Uniforms._MotionAmount, Mathf.Clamp(amount, -.25f, .25f));
        }
    }
}
