// Stand-in for the game's web agent, a server that is not on these machines. POST / decrypts
// clientid and requestid with the key and IV that GameCommonLib.Aes uses and answers
// {"error":0,"result":{...}} with every field it was sent; other paths answer 404.
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Primitives;

WebApplication app = WebApplication.Create(args);

app.MapPost("/", async (HttpRequest request) =>
{
	IFormCollection form = await request.ReadFormAsync();
	Dictionary<string, object> result = new Dictionary<string, object>();
	foreach (KeyValuePair<string, StringValues> field in form)
	{
		result[field.Key] = field.Key == "clientid" || field.Key == "requestid" ? Decrypt(field.Value) : field.Value.ToString();
	}
	foreach (IFormFile file in form.Files)
	{
		result[file.Name] = file.Length;
	}
	return Results.Json(new { error = 0, result = result });
});

app.Run();

static string Decrypt(string cipherText)
{
	using (System.Security.Cryptography.Aes aes = System.Security.Cryptography.Aes.Create())
	{
		aes.Key = GameCommonLib.Aes.Key;
		return Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(cipherText), GameCommonLib.Aes.IV));
	}
}
