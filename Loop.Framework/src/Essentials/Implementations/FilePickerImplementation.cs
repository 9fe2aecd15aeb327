/*
 * Exposes the static Xamarin.Essentials file picker through the IFilePicker interface, so callers
 * can hold it as an instance. Each member passes its options unchanged and returns the library's
 * task.
 */
using Xamarin.Essentials;
using System.Collections.Generic;
using FilePicker = Xamarin.Essentials.FilePicker;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Loop.Framework.Essentials.Implementations
{
    public class FilePickerImplementation : IFilePicker
    {
        /// <summary>
        /// Conditional preservation keeps this parameterless constructor from linker removal
        /// whenever the class itself is kept.
        /// </summary>
        [Preserve(Conditional = true)]
        public FilePickerImplementation() { }

        Task<FileResult> IFilePicker.PickAsync(PickOptions options)
            => FilePicker.PickAsync(options);
        Task<IEnumerable<FileResult>> IFilePicker.PickMultipleAsync(PickOptions options)
            => FilePicker.PickMultipleAsync(options);
    }
}
