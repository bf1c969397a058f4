/* Stand-in for the game's score server page (back.php): a plain list of scores in the shape
   PHPServerScore reads. Serve it with: python3 -m http.server --bind 127.0.0.1 --directory stubs/scores PORT */
{"posts":[
{"post":{"id":"1","user":"Ann","score":"9120"}},
{"post":{"id":"2","user":"Bo","score":"8740"}},
{"post":{"id":"3","user":"Cai","score":"7015"}},
{"post":{"id":"4","user":"Dee","score":"5530"}}
]}
