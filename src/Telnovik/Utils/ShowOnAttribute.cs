/*
 * Unity PropertyAttribute that carries a field name, a string value and the flags ByPassRoot and
 * Indent in readonly fields, each exposed through a getter.
 */
using UnityEngine;

namespace Telnovik.Utils
{
	public class ShowOnAttribute : PropertyAttribute
	{
		public string FieldName
		{
			get
			{
				return this._fieldName;
			}
		}

		public string Value
		{
			get
			{
				return this._value;
			}
		}

		public bool ByPassRoot
		{
			get
			{
				return this._byPassRoot;
			}
		}

		public bool Indent
		{
			get
			{
				return this._indent;
			}
		}

		private readonly string _fieldName;

		private readonly string _value;

		private readonly bool _byPassRoot;

		private readonly bool _indent;
	}
}
