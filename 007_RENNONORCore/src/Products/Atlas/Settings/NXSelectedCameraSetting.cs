/*
 * Holds the selected camera, built from a name or passed in directly. Equality and hashing defer
 * to ProductSetting, while the text shows the camera.
 */
using System;
using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.Atlas.Settings
{
    class NXSelectedCameraSetting : ProductSetting
    {
        public NXCamera Camera { get; private set; }

        public NXSelectedCameraSetting(string name)
        {
            // The name is wrapped in a new NXCamera.
            Camera = new NXCamera(name);
        }

        public NXSelectedCameraSetting(NXCamera camera)
        {
            Camera = camera;
        }

        public override bool Equals(object another)
        {
            // Equality is left to ProductSetting.Equals, so the camera is not compared here.
            return base.Equals(another);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // The camera is formatted through its own ToString; a null Camera prints as empty
            // text.
            return string.Format("<{0}>: Camera: {1}", this.GetType().Name, Camera);
        }

        public static bool operator ==(NXSelectedCameraSetting lhs, NXSelectedCameraSetting rhs)
        {
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(NXSelectedCameraSetting lhs, NXSelectedCameraSetting rhs)
        {
            return !object.Equals(lhs, rhs);
        }
    }
}
