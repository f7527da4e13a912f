/* Stand-in for wininet.dll where it does not exist: the four calls of Form1.GetUrlFile,
   with the signatures of src/inetDLL.cs (handles are pointers, DWORDs 32 bits), doing the HTTP work through libcurl.
   Built as libwininet.so beside MailCript.exe. */
#include <stdlib.h>
#include <string.h>
#include <curl/curl.h>

struct handle { CURL *curl; char *data; size_t size, read; };

static size_t store(char *data, size_t size, size_t count, void *user)
{
	struct handle *h = user;
	size_t n = size * count;
	char *grown = realloc(h->data, h->size + n);
	if (!grown)
		return 0;
	memcpy(grown + h->size, data, n);
	h->data = grown;
	h->size += n;
	return n;
}

void *InternetOpenA(const char *agent, unsigned int accessType, const char *proxy, const char *proxyBypass, unsigned int flags)
{
	struct handle *h = calloc(1, sizeof *h);
	h->curl = curl_easy_init();
	curl_easy_setopt(h->curl, CURLOPT_USERAGENT, agent);
	return h;
}

void *InternetOpenUrlA(void *session, const char *url, const char *headers, unsigned int headersLength, unsigned int flags, void *context)
{
	CURL *curl = ((struct handle *)session)->curl;
	struct handle *h = calloc(1, sizeof *h);
	curl_easy_setopt(curl, CURLOPT_URL, url);
	curl_easy_setopt(curl, CURLOPT_FOLLOWLOCATION, 1L);
	curl_easy_setopt(curl, CURLOPT_WRITEFUNCTION, store);
	curl_easy_setopt(curl, CURLOPT_WRITEDATA, h);
	if (curl_easy_perform(curl) != CURLE_OK) {
		free(h->data);
		free(h);
		return 0;
	}
	return h;
}

int InternetReadFile(void *file, char *buffer, unsigned int toRead, unsigned int *read)
{
	struct handle *h = file;
	size_t n = h->size - h->read;
	if (n > toRead)
		n = toRead;
	memcpy(buffer, h->data + h->read, n);
	h->read += n;
	*read = n;
	return 1;
}

int InternetCloseHandle(void *handle)
{
	struct handle *h = handle;
	if (!h)
		return 0;
	if (h->curl)
		curl_easy_cleanup(h->curl);
	free(h->data);
	free(h);
	return 1;
}
