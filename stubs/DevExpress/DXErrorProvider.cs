// Stands in for DevExpress.XtraEditors.DXErrorProvider: an error provider that keeps an error type per control
// and shows each type with its own icon (the static GetErrorIcon event may supply the icon of a type).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical, User1, User2, User3, User4, User5, User6, User7, User8, User9 }

    public class GetErrorIconEventArgs : EventArgs
    {
        public GetErrorIconEventArgs(ErrorType errorType) { ErrorType = errorType; }
        public ErrorType ErrorType { get; }
        public Image ErrorIcon { get; set; }
    }

    public delegate void GetErrorIconEventHandler(GetErrorIconEventArgs e);

    public class DXErrorProvider : ErrorProvider
    {
        private readonly Dictionary<Control, ErrorType> errorTypes = new Dictionary<Control, ErrorType>();
        private readonly Dictionary<ErrorType, ErrorProvider> providers = new Dictionary<ErrorType, ErrorProvider>();
        private readonly Dictionary<Control, ErrorIconAlignment> alignments = new Dictionary<Control, ErrorIconAlignment>();

        public DXErrorProvider(IContainer container) : base(container) { }

        /// <summary>Asked once per error type for the icon that shows it.</summary>
        public static event GetErrorIconEventHandler GetErrorIcon;

        /// <summary>Sets an error (type Critical) on a control; an empty text clears it.</summary>
        public new void SetError(Control control, string text)
        {
            SetError(control, text, ErrorType.Critical);
        }

        /// <summary>Sets an error of the given type on a control; an empty text clears the control's error.</summary>
        public void SetError(Control control, string text, ErrorType errorType)
        {
            foreach (var provider in providers.Values) provider.SetError(control, string.Empty);
            if (string.IsNullOrEmpty(text) || errorType == ErrorType.None)
            {
                errorTypes.Remove(control);
                return;
            }
            errorTypes[control] = errorType;
            ErrorProvider shown = ProviderFor(errorType);
            if (alignments.TryGetValue(control, out var alignment)) shown.SetIconAlignment(control, alignment);
            shown.SetError(control, text);
        }

        /// <summary>The type of the control's current error, or None.</summary>
        public ErrorType GetErrorType(Control control)
        {
            return errorTypes.TryGetValue(control, out var type) ? type : ErrorType.None;
        }

        public new void SetIconAlignment(Control control, ErrorIconAlignment value)
        {
            alignments[control] = value;
            base.SetIconAlignment(control, value);
            foreach (var provider in providers.Values) provider.SetIconAlignment(control, value);
        }

        private ErrorProvider ProviderFor(ErrorType errorType)
        {
            if (providers.TryGetValue(errorType, out var provider)) return provider;
            provider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink, ContainerControl = ContainerControl };
            var e = new GetErrorIconEventArgs(errorType);
            GetErrorIcon?.Invoke(e);
            Image image = e.ErrorIcon;
            if (image == null && errorType == ErrorType.Warning) image = SystemIcons.Warning.ToBitmap();
            else if (image == null && errorType != ErrorType.Critical && errorType != ErrorType.Default) image = SystemIcons.Information.ToBitmap();
            if (image != null) provider.Icon = IconMaker.FromImage(image, 16);
            providers[errorType] = provider;
            return provider;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                foreach (var provider in providers.Values) provider.Dispose();
            base.Dispose(disposing);
        }
    }
}
