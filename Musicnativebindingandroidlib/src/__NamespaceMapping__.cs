/*
 * Delegate shapes for JNI entry points; _JniMarshal_PPL_V backs onCompleted.
 */
using System;

delegate void _JniMarshal_PPLZ_V (IntPtr jnienv, IntPtr klass, IntPtr p0, bool p1);
delegate void _JniMarshal_PPL_V (IntPtr jnienv, IntPtr klass, IntPtr p0);
