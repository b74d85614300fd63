using Microsoft.Xna.Framework;

namespace BrariTro.Episode1.Components.Particles.ParticleSystems
{
    /// <summary>
    /// The place in the level where a particle effect is emitted.
    /// </summary>
    public class ParticleEffectGenerator
    {
        public Vector3 Position { get; set; }
    }
}
