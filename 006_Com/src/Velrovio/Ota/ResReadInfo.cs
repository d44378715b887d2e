/*
 * Maps six instance fields of the Java ResReadInfo object to C# properties. Every get or set reads
 * or writes the Java field through the _members table, so nothing is held on the managed side.
 * Object-typed getters receive a new local reference and hand it to the returned wrapper. Setters
 * make a temporary local reference and always delete it in finally.
 */
using Android.Runtime;
using Java.Interop;
using System;
using System.Collections.Generic;

namespace Com.Velrovio.Ota
{
	public partial class ResReadInfo : global::Java.Lang.Object
	{

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota']/class[@name='ResReadInfo']/field[@name='IS_OK']"
		[Register("IS_OK")]
		public global::Java.Lang.Boolean IsOk {
			// The field holds a java.lang.Boolean object rather than a primitive, so the getter
			// returns a wrapper that takes over the local reference.
			get {
				const string __id = "IS_OK.Ljava/lang/Boolean;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "IS_OK.Ljava/lang/Boolean;";
				// The wrapper becomes a local reference for SetValue; it is deleted in finally
				// whether or not the set succeeds.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					var __val = new JniObjectReference (native_value);
					_members.InstanceFields.SetValue (__id, this, __val);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota']/class[@name='ResReadInfo']/field[@name='match_data']"
		[Register ("match_data")]
		public unsafe global::System.Collections.Generic.IList<byte> MatchData {
			// A Java byte[] (signature [B) wrapped as JavaArray<byte>. Java bytes are signed, so a
			// Java value of -1 reads here as 255.
			get {
				const string __id = "match_data.[B";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle(__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "match_data.[B";
				// The managed list is turned into a Java byte array handle, which is released once
				// the field has been set.
				IntPtr native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
				try {
					var __val = new JniObjectReference (native_value);
					_members.InstanceFields.SetValue (__id, this, __val);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota']/class[@name='ResReadInfo']/field[@name='match_seq']"
		[Register ("match_seq")]
		public unsafe global::System.Collections.Generic.IList<int> MatchSeq {
			// A Java int[] (signature [I); int maps one to one, with no sign change as there is
			// for the byte fields.
			get {
				const string __id = "match_seq.[I";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.JavaArray<int>.FromJniHandle(__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "match_seq.[I";
				IntPtr native_value = global::Android.Runtime.JavaArray<int>.ToLocalJniHandle (value);
				try {
					var __val = new JniObjectReference (native_value);
					_members.InstanceFields.SetValue (__id, this, __val);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota']/class[@name='ResReadInfo']/field[@name='result']"
		[Register ("result")]
		public unsafe global::System.Collections.Generic.IList<byte> Result {
			// Same byte-array handling as MatchData, for the Java field named result.
			get {
				const string __id = "result.[B";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle(__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "result.[B";
				IntPtr native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
				try {
					var __val = new JniObjectReference (native_value);
					_members.InstanceFields.SetValue (__id, this, __val);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota']/class[@name='ResReadInfo']/field[@name='RES_OK']"
		[Register("RES_OK")]
		public global::Java.Lang.Boolean ResOk {
			// Same Boolean-object handling as IsOk, for the field RES_OK.
			get {
				const string __id = "RES_OK.Ljava/lang/Boolean;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "RES_OK.Ljava/lang/Boolean;";
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					var __val = new JniObjectReference (native_value);
					_members.InstanceFields.SetValue (__id, this, __val);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrovio.ota']/class[@name='ResReadInfo']/field[@name='start']"
		[Register ("start")]
		public long Start {
			// A primitive long field (signature J), read and written by value, so there is no
			// reference to create or delete.
			get {
				const string __id = "start.J";
				return _members.InstanceFields.GetInt64Value (__id, this);
			}
			set {
				const string __id = "start.J";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}
	}
}
