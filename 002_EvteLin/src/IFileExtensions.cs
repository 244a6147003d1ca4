namespace EvteLin
{
   /// <summary>
   /// File extension of a parser's files and the filter for the file dialogs.
   /// </summary>
   public interface IFileExtensions
   {
      string FileExtension { get; }
      string FileExtensionFilter { get; }
   }
}
