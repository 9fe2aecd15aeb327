/*
 * Delegate shapes for JNI native callbacks: letters before the last underscore match the
 * parameters and the final letter the return (L IntPtr, Z bool, V void).
 */
using System;

internal delegate IntPtr _JniMarshal_PPL_L (IntPtr jnienv, IntPtr klass, IntPtr p0);
internal delegate void _JniMarshal_PPL_V (IntPtr jnienv, IntPtr klass, IntPtr p0);
internal delegate IntPtr _JniMarshal_PPZ_L (IntPtr jnienv, IntPtr klass, bool p0);
internal delegate IntPtr _JniMarshal_PP_L (IntPtr jnienv, IntPtr klass);
internal delegate void _JniMarshal_PP_V (IntPtr jnienv, IntPtr klass);
internal delegate bool _JniMarshal_PP_Z (IntPtr jnienv, IntPtr klass);
