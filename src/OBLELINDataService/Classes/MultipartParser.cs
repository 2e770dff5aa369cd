namespace OBLELINDataService.Classes { public class MultipartParser { public MultipartParser(System.IO.Stream s){} public string Filename; public string ContentType; public byte[] FileContents; } }
