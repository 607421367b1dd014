namespace Tiger.MiddleWare.UI.ServiceReference1 {
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "W82ZYLoginUser", Namespace = "http://schemas.datacontract.org/2004/07/Tiger.MiddleWare.Models")]
    [System.SerializableAttribute()]
    public struct W82ZYLoginUser : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MessageField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SessionclearField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SessionsecreatField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ShopUserField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ShopUserPassWordField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool StateField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this.extensionDataField;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				this.extensionDataField = value;
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string Message {
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this.MessageField;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				if ((object)this.MessageField != (object)value) {
					this.MessageField = value;
					this.RaisePropertyChanged(W82ZYLoginUser.DecodeString(27542));
				}
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string Sessionclear {
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this.SessionclearField;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				if ((object)this.SessionclearField != (object)value) {
					this.SessionclearField = value;
					this.RaisePropertyChanged(W82ZYLoginUser.DecodeString(33462));
				}
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string Sessionsecreat {
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this.SessionsecreatField;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				if ((object)this.SessionsecreatField != (object)value) {
					this.SessionsecreatField = value;
					this.RaisePropertyChanged(W82ZYLoginUser.DecodeString(33490));
				}
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string ShopUser {
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this.ShopUserField;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				if ((object)this.ShopUserField != (object)value) {
					this.ShopUserField = value;
					this.RaisePropertyChanged(W82ZYLoginUser.DecodeString(33522));
				}
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string ShopUserPassWord {
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this.ShopUserPassWordField;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				if ((object)this.ShopUserPassWordField != (object)value) {
					this.ShopUserPassWordField = value;
					this.RaisePropertyChanged(W82ZYLoginUser.DecodeString(33542));
				}
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public bool State {
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this.StateField;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				if (!this.StateField.Equals(value)) {
					this.StateField = value;
					this.RaisePropertyChanged(W82ZYLoginUser.DecodeString(27288));
				}
			}
		}

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void RaisePropertyChanged(string propertyName) {
			System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if (propertyChanged != null) {
				propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static string DecodeString(int id) {
			return (string)zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(id);
		}
    }
}
