/*
 * Declares four delegate types for native calls that take the JNI environment and class pointers,
 * then primitive and reference arguments.
 */
using System;

delegate IntPtr _JniMarshal_PPBS_L (IntPtr jnienv, IntPtr klass, sbyte p0, short p1);
delegate IntPtr _JniMarshal_PPIIJ_L (IntPtr jnienv, IntPtr klass, int p0, int p1, long p2);
delegate bool _JniMarshal_PPLBL_Z (IntPtr jnienv, IntPtr klass, IntPtr p0, sbyte p1, IntPtr p2);
delegate IntPtr _JniMarshal_PPLZBL_L (IntPtr jnienv, IntPtr klass, IntPtr p0, bool p1, sbyte p2, IntPtr p3);
