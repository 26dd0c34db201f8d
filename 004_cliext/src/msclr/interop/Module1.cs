/*
 * Provides disposable holders that tie unmanaged memory to a managed object's lifetime, a context
 * that disposes every IDisposable entry in its list in one call, stateless tag and traits classes,
 * and plain value classes for map export data. UnmanagedUnicodeString copies a string into global
 * memory and hands the pointer out through the caller's slot, releasing it when disposed or
 * finalized. Color, Vertex and Field copy values through op_Assign, which overwrites the receiver
 * in place and returns it. This lets Property keep its two Color objects for its whole life while
 * taking new values. IShape declares the vertex and field overloads a concrete shape must supply.
 */
using msclr.interop;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using TORLATIX.ValvaRia.ExportMap;
using cliext;

namespace msclr.interop
{
	/// <summary>
	/// Holds a raw byte pointer and passes it to Module1.chu from every disposal path, including
	/// Cleanup and FreeBuffer.
	/// </summary>
	internal class NativeBuffer : context_node_base, IDisposable
	{
		private unsafe sbyte* _ptr;

		private unsafe void Cleanup()
		{
			Module1.chu((void*)this._ptr);
		}

		private unsafe void FreeBuffer()
		{
			Module1.chu((void*)this._ptr);
		}

		~NativeBuffer()
		{
			this.Dispose(false);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Both branches end in the same call with _ptr; the finalizer reaches it through
			// FreeBuffer, Dispose() through the direct call.
			if (disposing)
			{
				Module1.chu((void*)this._ptr);
			}
			else
			{
				this.FreeBuffer();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	internal class UnmanagedUnicodeString : context_node_base, IDisposable
	{
		private IntPtr _ip;

		/// <summary>
		/// Copies _from_object into newly allocated global memory as UTF-16 with a terminating null
		/// and stores the address both in _ip and in *_to_object, so the caller's pointer stays
		/// valid only until this object frees the block.
		/// </summary>
		public unsafe UnmanagedUnicodeString(char** _to_object, string _from_object)
		{
			IntPtr intPtr = Marshal.StringToHGlobalUni(_from_object);
			this._ip = intPtr;
			*_to_object = (char*)this._ip.ToPointer();
		}

		private void Cleanup()
		{
			this.FreeString();
		}

		private void FreeString()
		{
			// The zero check covers a null source string, and _ip is cleared after freeing, so a
			// second Dispose frees nothing.
			if (this._ip != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(this._ip);
				this._ip = IntPtr.Zero;
			}
		}

		~UnmanagedUnicodeString()
		{
			this.Dispose(false);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Both paths free the block, so a finalized object releases the memory just as a
			// disposed one does.
			if (disposing)
			{
				this.FreeString();
			}
			else
			{
				this.FreeString();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			// Without this, the finalizer would still run for an already released block.
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Owns the objects placed in _clean_up_list; it has no finalizer, so entries are released only
	/// when Dispose is called.
	/// </summary>
	internal class marshal_context : IDisposable
	{
		internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

		public marshal_context()
		{
		}

		private void Cleanup()
		{
			// Walks the list head to tail and disposes each entry that implements IDisposable;
			// other entries are skipped and an empty list does nothing. The list is not cleared,
			// so a second Dispose visits the same entries again.
			LinkedList<object>.Enumerator enumerator = this._clean_up_list.GetEnumerator();
			if (enumerator.MoveNext())
			{
				do
				{
					IDisposable disposable = enumerator.Current as IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
				while (enumerator.MoveNext());
			}
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.Cleanup();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}

namespace cliext
{
	/// <summary>
	/// Marker classes with no state; the copy constructors ignore their argument, so any instance
	/// is equivalent to any other.
	/// </summary>
	internal class input_iterator_tag
	{
		public input_iterator_tag(input_iterator_tag tag)
		{
		}

		public input_iterator_tag()
		{
		}
	}

	internal class output_iterator_tag
	{
		public output_iterator_tag(output_iterator_tag tag)
		{
		}

		public output_iterator_tag()
		{
		}
	}

	internal class _Int_iterator_tag
	{
		public _Int_iterator_tag(_Int_iterator_tag tag)
		{
		}

		public _Int_iterator_tag()
		{
		}
	}

	/// <summary>
	/// The traits classes below also carry no state and have only a default constructor.
	/// </summary>
	internal class ComparerTraits
	{
		public ComparerTraits()
		{
		}
	}

	internal class AllocatorTraits
	{
		public AllocatorTraits()
		{
		}
	}

	internal class RangeTraits
	{
		public RangeTraits()
		{
		}
	}

	internal class PairTraits
	{
		public PairTraits()
		{
		}
	}

	internal class SequenceTraits
	{
		public SequenceTraits()
		{
		}
	}

	internal class ComparerWrapper
	{
		/// <summary>
		/// Holds the comparer reference as given; a null comparer is stored without a check.
		/// </summary>
		internal IComparer _Mycomp;

		public ComparerWrapper(IComparer _Comp)
		{
			this._Mycomp = _Comp;
		}
	}
}

namespace TORLATIX.ValvaRia.ExportMap
{
	public class Color
	{
		public Color(Color color)
		{
			this.R = color.R;
			this.G = color.G;
			this.B = color.B;
		}

		public Color()
		{
			this.R = 0;
			this.G = 0;
			this.B = 0;
		}

		public Color(byte R, byte G, byte B)
		{
			this.R = R;
			this.G = G;
			this.B = B;
		}

		[SpecialName]
		public Color op_Assign(Color color)
		{
			this.R = color.R;
			this.G = color.G;
			this.B = color.B;
			return this;
		}

		public byte R;

		public byte G;

		public byte B;
	}

	public class Property
	{
		[SpecialName]
		public Property op_Assign(Property Property)
		{
			this.mSize = Property.mSize;
			this.mStyle = Property.mStyle;
			this.mWidth = Property.mWidth;
			this.mColor.op_Assign(Property.mColor);
			this.mOutlineWidth = Property.mOutlineWidth;
			this.mOutlineColor.op_Assign(Property.mOutlineColor);
			return this;
		}

		public byte GetStyle()
		{
			return this.mStyle;
		}

		public void SetStyle(byte Style)
		{
			this.mStyle = Style;
		}

		public double GetSize()
		{
			return this.mSize;
		}

		public void SetSize(double Size)
		{
			this.mSize = Size;
		}

		public double GetWidth()
		{
			return this.mWidth;
		}

		public void SetWidth(double Width)
		{
			this.mWidth = Width;
		}

		/// <summary>
		/// Returns the internal Color itself, not a copy: setting R on the result changes this
		/// Property's fill color.
		/// </summary>
		public Color GetColor()
		{
			return this.mColor;
		}

		public void SetColor(byte R, byte G, byte B)
		{
			this.mColor.R = R;
			this.mColor.G = G;
			this.mColor.B = B;
		}

		/// <summary>
		/// Copies the components; later changes to the argument do not reach this Property.
		/// </summary>
		public void SetColor(Color Color)
		{
			this.mColor.op_Assign(Color);
		}

		public double GetOutlineWidth()
		{
			return this.mOutlineWidth;
		}

		public void SetOutlineWidth(double OutlineWidth)
		{
			this.mOutlineWidth = OutlineWidth;
		}

		public Color GetOutlineColor()
		{
			return this.mOutlineColor;
		}

		public void SetOutlineColor(byte R, byte G, byte B)
		{
			this.mOutlineColor.R = R;
			this.mOutlineColor.G = G;
			this.mOutlineColor.B = B;
		}

		public void SetOutlineColor(Color OutlineColor)
		{
			this.mOutlineColor.op_Assign(OutlineColor);
		}

		private double mSize;

		private byte mStyle;

		private double mWidth;

		/// <summary>
		/// Being readonly, these two objects live as long as the Property and change only through
		/// their fields or op_Assign.
		/// </summary>
		private readonly Color mColor = new Color();

		private double mOutlineWidth;

		private readonly Color mOutlineColor = new Color();
	}

	public class Vertex
	{
		public Vertex(Vertex vertex)
		{
			this.X = vertex.X;
			this.Y = vertex.Y;
			this.Z = vertex.Z;
		}

		public Vertex()
		{
			this.X = 0.0;
			this.Y = 0.0;
			this.Z = 0.0;
		}

		/// <summary>
		/// Z defaults to 0.0, so Vertex(3, 4) holds the same values as Vertex(3, 4, 0).
		/// </summary>
		public Vertex(double X, double Y)
		{
			this.X = X;
			this.Y = Y;
			this.Z = 0.0;
		}

		public Vertex(double X, double Y, double Z)
		{
			this.X = X;
			this.Y = Y;
			this.Z = Z;
		}

		[SpecialName]
		public Vertex op_Assign(Vertex vertex)
		{
			this.X = vertex.X;
			this.Y = vertex.Y;
			this.Z = vertex.Z;
			return this;
		}

		public double X;

		public double Y;

		public double Z;
	}

	public class Field
	{
		public Field(string Key, string Value)
		{
			this.mKey = Key;
			this.mValue = Value;
		}

		/// <summary>
		/// Both key and value start as the empty string rather than null.
		/// </summary>
		public Field()
		{
			string text = "";
			this.mKey = text;
			this.mValue = text;
		}

		[SpecialName]
		public Field op_Assign(Field Field)
		{
			this.mKey = Field.mKey;
			this.mValue = Field.mValue;
			return this;
		}

		public string GetKey()
		{
			return this.mKey;
		}

		public void SetKey(string Key)
		{
			this.mKey = Key;
		}

		public string GetValue()
		{
			return this.mValue;
		}

		public void SetValue(string Value)
		{
			this.mValue = Value;
		}

		private string mKey;

		private string mValue;
	}

	/// <summary>
	/// Concrete shapes must implement every overload; the X, Y form takes no Z, and the Vertex and
	/// Field forms take whole objects.
	/// </summary>
	public abstract class IShape
	{
		public abstract void AddVertex(double X, double Y, double Z);

		public abstract void AddVertex(double X, double Y);

		public abstract void AddVertex(Vertex Vertex);

		public abstract void AddField(string Key, string Value);

		public abstract void AddField(Field Field);
	}
}

namespace cliext
{
	internal struct DefaultFlag
	{
		/// <summary>
		/// A static mutable field shared by every user of DefaultFlag; it starts true.
		/// </summary>
		public static bool value = true;
	}
}
