/*
 * Plain record for one group read from a LandXML file: its name, material, cut mode, group type,
 * selection and edit flags, and index. Clone gives a shallow copy.
 */
using System;

namespace LandXmlController {
	public class MgdPluginGroup : ICloneable {
		/// <summary>
		/// Public field that neither constructor sets, so it starts at 0.
		/// </summary>
		public int m_idxMaterial;

		// default ctor that does nothing
		public MgdPluginGroup() {
		}

		// preferred ctor
		public MgdPluginGroup ( string Name,
								string MaterialName,
								CUT_MODE CutMode,
								GROUP_TYPE Type,
								Boolean Selected,
								Boolean AllowModify,
								int GroupIndex ) {
			_name = Name;
			_materialName = MaterialName;
			_cutMode = CutMode;
			_type = Type;
			_selected = Selected;
			_allowModify = AllowModify;
			_groupIndex = GroupIndex;
		}

		private string _name;
		private string _materialName;
		private CUT_MODE _cutMode;
		private GROUP_TYPE _type;
		private Boolean _selected;
		private int _groupIndex;
		private bool _allowModify;

		public string name {
			get { return _name; }
			set { _name = value; }
		}
		public string materialName {
			get { return _materialName; }
			set { _materialName = value; }
		}
		public CUT_MODE cutMode {
			get { return _cutMode; }
			set { _cutMode = value; }
		}
		public GROUP_TYPE type {
			get { return _type; }
			set { _type = value; }
		}
		public Boolean selected {
			get { return _selected; }
			set { _selected = value; }
		}
		public int groupIndex {
			get { return _groupIndex; }
			set { _groupIndex = value; }
		}
		public bool allowModify {
			get { return _allowModify; }
			set { _allowModify = value; }
		}

		public object Clone() {
			// Every field is a value type or an immutable string, so this shallow copy can change
			// without affecting the original.
			return this.MemberwiseClone();
		}
	}
}
