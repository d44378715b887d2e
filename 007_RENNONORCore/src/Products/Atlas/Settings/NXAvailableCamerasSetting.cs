/*
 * Turns a list of camera names into NXCamera objects, one per name. Equality, hashing and text all
 * defer to ProductSetting, so the camera list plays no part in them.
 */
using System;
using System.Collections.Generic;
using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.Atlas.Settings
{
    class NXAvailableCamerasSetting : ProductSetting
    {
        public List<NXCamera> Cameras { get; private set; }

        public NXAvailableCamerasSetting(List<string> names)
        {
            // The list is created before the null check, so a null names argument leaves Cameras
            // empty rather than null.
            Cameras = new List<NXCamera>();
            if (names == null)
            {
                return;
            }

            // Names are wrapped in input order, with duplicates and empty strings kept as they
            // are.
            foreach (string name in names)
            {
                Cameras.Add(new NXCamera(name));
            }
        }

        public override bool Equals(object another)
        {
            return base.Equals(another);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return base.ToString();
        }

        public static bool operator ==(NXAvailableCamerasSetting lhs, NXAvailableCamerasSetting rhs)
        {
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(NXAvailableCamerasSetting lhs, NXAvailableCamerasSetting rhs)
        {
            return !object.Equals(lhs, rhs);
        }
    }
}
