using System.Windows;

//　カスタムコントロールの既定のスタイルは Themes/Generic.xaml
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
