/*
 * Supplies a property grid drop-down with standard values taken from a caller-filled ArrayList. It
 * also reports whether that list is offered at all and whether values outside it are refused. The
 * constructor turns both flags on and starts with an empty list.
 */
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace Snail
{
	public class ComboboxConverter : TypeConverter
	{
		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private bool _exclusive;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private ArrayList _listCollection;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private bool _supported;

		public ComboboxConverter() {
			Exclusive = true;
			Supported = true;
			ListCollection = new ArrayList();
		}

		public override TypeConverter.StandardValuesCollection GetStandardValues( ITypeDescriptorContext context ) {
			// The list is copied to a new array on every call, so items added later show up the
			// next time the grid asks; a null ListCollection throws here.
			return new TypeConverter.StandardValuesCollection( ListCollection.ToArray() );
		}

		public override bool GetStandardValuesExclusive( ITypeDescriptorContext context ) {
			return Exclusive;
		}

		public override bool GetStandardValuesSupported( ITypeDescriptorContext context ) {
			return Supported;
		}

		public bool Exclusive
		{
			get
			{
				return _exclusive;
			}
			set
			{
				_exclusive = value;
			}
		}

		public ArrayList ListCollection
		{
			get
			{
				return _listCollection;
			}
			set
			{
				_listCollection = value;
			}
		}

		public bool Supported
		{
			get
			{
				return _supported;
			}
			set
			{
				_supported = value;
			}
		}
	}
}
