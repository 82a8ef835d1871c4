#!/usr/bin/env bash
# Builds Common.dll, serves a temporary copy of example/ and drives each job through its handlers.
cd "$(dirname "$0")/.." || exit 1
site=$(mktemp -d)
cp -r example/. "$site"
dotnet build src -o "$site/bin" || exit 1
mkdir "$site/pub" "$site/pub2"
setsid "$site/run.sh" > "$site/run.log" 2>&1 &
group=$!
trap 'kill -- -$group; rm -rf "$site"' EXIT
base=http://127.0.0.1:8080/admin
for i in $(seq 60); do
  case $(curl -s -o /dev/null -w '%{http_code}' "$base/db.ashx?sql=select+1") in 000|502) sleep 1 ;; *) break ;; esac
done
passed=0 failed=0
check() { # name, expected, actual
  if [ "$2" = "$3" ]; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL $1: wanted [$2], got [$3]"; fi
}
db() { curl -s -G "$base/db.ashx" --data-urlencode "sql=$1" ${2:+--data-urlencode "table=$2"}; }
check ExecSQL "True True True False" "$(db 'create table news (id, title)') $(db "insert into news values (1, 'hello')") $(db "insert into news values (2, '新闻')") $(db 'delete from missing')"
rows=$'1\thello\n2\t新闻'
check GetDataSet "$rows" "$(db 'select id, title from news order by id' items)"
publish() { curl -s -o /dev/null -w '%{http_code}' -G "$base/publish.ashx" --data-urlencode "url=$base/db.ashx?sql=select+id,title+from+news+order+by+id&table=t" --data-urlencode folder=pub --data-urlencode "name=$1"; }
check DownloadAndSave "200 $rows" "$(publish page) $(sed '1s/^\xEF\xBB\xBF//' "$site/pub/page.html")"
check "DownloadAndSave outside folder" "500 " "$(publish ../pub2/x) $(ls "$site/pub2")"
echo "$passed passed, $failed failed"
[ "$failed" = 0 ]
