#!/bin/sh
# runs bin/StreamDel on files made in a temporary folder
bin=$(pwd)/bin/StreamDel
cd $(mktemp -d)
pass=0 fail=0
check()
{
	if eval "$2" >out; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: $1"; fi
}
echo a >a.txt; echo b >a.txt:s; echo c >a.txt:t; echo d >b.txt
check usage '$bin --help && grep -q "^StreamDel 1.0" out && ! $bin'
check named '$bin a.txt:s && [ -s a.txt ] && [ ! -e a.txt:s ]'
check default '$bin a.txt && [ -f a.txt ] && [ ! -s a.txt ] && [ -s a.txt:t ]'
check alone '$bin b.txt: && [ ! -e b.txt ]'
check read '! $bin c.txt 2>err && grep -q "read c.txt: No such" err'
check write '! $bin a.txt:x 2>err && grep -q "write a.txt:x: No such" err'
echo "$pass passed, $fail failed"
[ $fail = 0 ]
